/*
 * Tests the shared libraries without the panel: a round trip of the client configuration file,
 * delivery on a named pipe, the Redis publisher against servers started outside the tests, and the
 * language table. The assembly attribute turns off parallel runs, so tests that rewrite the one
 * configuration file at ClientConfigurations.ConfigPath, or share pipe names and Redis ports,
 * never run at the same time.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using HAUtility.Configuration;
using HAUtility.DataDefinition;
using HAUtility.LangLib;
using HAUtility.Redis;
using PipeLibrary;
using StackExchange.Redis;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HAClient.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ConfigurationSavedAndLoadedKeepsEveryFieldAndBadFileIsReported()
        {
            // The file must already exist, since ReadAllText throws otherwise; its text is written
            // back in finally, so the panel tests still see the settings they started with.
            string saved = File.ReadAllText(ClientConfigurations.ConfigPath);
            try
            {
                ClientConfigurations written = new ClientConfigurations
                {
                    ServerAddress = "server", ServerPort = 6379, ClientAddress = "192.0.2.9",
                    ClientNetworkCard = "eth9 [02-00-00-00-00-09]", TargetNetworkCard1 = "t1", TargetNetworkCard2 = "t2",
                    TargetAddress1 = "192.0.2.1,192.0.2.2", TargetAddress2 = "192.0.2.3", TargetSubnet1 = "255.255.255.0,255.255.0.0",
                    TargetSubnet2 = "255.0.0.0", IsActive = false, IsHAEnable = true, Language = "Korean"
                };
                Assert.Equal(ERROR_CODE.OK, written.UpdateConfiguration(false));
                ClientConfigurations read = new ClientConfigurations();
                Assert.Equal(ERROR_CODE.OK, read.LoadConfiguration(false));
                // Compares every public property by reflection, so a property added to
                // ClientConfigurations that the save or load drops fails here.
                foreach (var property in typeof(ClientConfigurations).GetProperties())
                {
                    Assert.Equal(property.GetValue(written), property.GetValue(read));
                }
                // The MAC is taken from the bracketed part of ClientNetworkCard: "eth9
                // [02-00-00-00-00-09]" gives "02-00-00-00-00-09".
                Assert.Equal("02-00-00-00-00-09", read.ClientNetworkCardMAC);

                // A port that is not a number makes the whole load fail rather than skip the
                // field.
                File.WriteAllText(ClientConfigurations.ConfigPath, "ServerPort=port");
                Assert.Equal(ERROR_CODE.FAIL_LOAD_CONFIG, read.LoadConfiguration(false));
            }
            finally
            {
                File.WriteAllText(ClientConfigurations.ConfigPath, saved);
            }
        }

        [Fact]
        public void PipeDeliversEveryMessageAndSendWithoutListenerFails()
        {
            BlockingCollection<byte> received = new BlockingCollection<byte>();
            NiwPipe pipe = new NiwPipe("HA_TEST_PIPE", false, 10);
            // Only the first byte of each message is kept; the BlockingCollection lets the test
            // thread wait for what the pipe's receiving side adds.
            pipe.OnReceive += message => received.Add(message[0]);
            for (byte i = 0; i < 5; i++)
            {
                Assert.Equal(PipeErrCode.ERR_SUCCESS, NiwPipe.Send("HA_TEST_PIPE", new[] { i }));
            }
            // The values are taken back in sending order, so the test also requires delivery in
            // order; each wait gives up after 5 seconds.
            for (byte i = 0; i < 5; i++)
            {
                byte value;
                Assert.True(received.TryTake(out value, 5000));
                Assert.Equal(i, value);
            }
            // No listener uses this name, so Send returns an error code rather than ERR_SUCCESS.
            Assert.NotEqual(PipeErrCode.ERR_SUCCESS, NiwPipe.Send("HA_NOBODY_PIPE", new byte[] { 1 }));
        }

        [Fact]
        public void PublisherSeesServerStateAndSubscribers()
        {
            // No server runs on StoppedPort, so IsServerOnline is false there.
            RedisPublisher stopped = new RedisPublisher("127.0.0.1", TestServers.StoppedPort, null);
            stopped.Start();
            Assert.False(stopped.IsServerOnline());
            stopped.Stop();

            RedisPublisher publisher = new RedisPublisher("127.0.0.1", TestServers.ServerPort, null);
            publisher.Start();
            try
            {
                Assert.True(publisher.IsServerOnline());
                REDIS_MESSAGE message = new REDIS_MESSAGE("a", null, null, REDIS_MESSAGE_TYPE.CHECK_CLIENT_ALIVE_REQ, "a", "b", "c", null);
                // The server is online but nothing subscribes to CLIENT_TO_SERVER yet, so
                // IsServerAlive is false; it turns true at the next check only while Subscribe's
                // listener exists.
                Assert.False(publisher.IsServerAlive(REDIS_CHANNEL.CLIENT_TO_SERVER, message));
                using (ConnectionMultiplexer server = TestServers.Subscribe())
                {
                    Assert.True(publisher.IsServerAlive(REDIS_CHANNEL.CLIENT_TO_SERVER, message));
                }
            }
            finally
            {
                publisher.Stop();
            }
        }

        [Fact]
        public void EveryCodeHasAText()
        {
            foreach (Type codes in new[] { typeof(ERROR_CODE), typeof(ErrorMessageType), typeof(LANG_CODE) })
            {
                foreach (object code in Enum.GetValues(codes))
                {
                    // TransLanguage gives a code without an entry back as its number in text (9999
                    // gives "9999"), so each enum value must translate to something else.
                    Assert.NotEqual(((int)code).ToString(), LangManager.TransLanguage((int)code));
                }
            }
            // Codes the panel tests use by number, plus 25.
            foreach (int code in new[] { 25, 1021, 1024, 1046 })
            {
                Assert.NotEqual(code.ToString(), LangManager.TransLanguage(code));
            }
            Assert.Equal("9999", LangManager.TransLanguage(9999));
        }
    }

    /// <summary>
    /// The Redis servers that .ci/run starts: the HA server and its login server at port + 1.
    /// </summary>
    public static class TestServers
    {
        /// <summary>
        /// Used by both the library and panel tests; the panel tests also expect the login server
        /// at this port + 1.
        /// </summary>
        public const int ServerPort = 6379;
        public const int StoppedPort = 6390;
        /// <summary>
        /// The password the panel tests type for a successful log-in.
        /// </summary>
        public const string Password = "ha-password";

        /// <summary>
        /// Plays the HA server's listener on the CLIENT_TO_SERVER channel.
        /// </summary>
        public static ConnectionMultiplexer Subscribe()
        {
            ConnectionMultiplexer server = ConnectionMultiplexer.Connect("127.0.0.1:" + ServerPort);
            // The handler does nothing: the subscription alone is what makes IsServerAlive and
            // CheckServerConnection succeed. Disposing the returned connection drops the
            // subscription again.
            server.GetSubscriber().Subscribe(RedisChannel.Literal(REDIS_CHANNEL.CLIENT_TO_SERVER.ToString()), (channel, value) => { });
            return server;
        }
    }
}
