using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using HAUtility.DataDefinition;
using StackExchange.Redis;

namespace HAUtility.Redis
{
    /// <summary>
    /// A connection to the HA server's Redis that publishes the client's messages.
    /// </summary>
    public class RedisPublisher
    {
        private readonly ConfigurationOptions options;
        private ConnectionMultiplexer connection;

        public RedisPublisher(string address, int port, string password)
        {
            options = new ConfigurationOptions { AbortOnConnectFail = false, ConnectTimeout = 1000, Password = password };
            options.EndPoints.Add(address, port);
        }

        /// <summary>
        /// Connects; a server that is down leaves the publisher offline instead of throwing.
        /// </summary>
        public void Start()
        {
            connection = ConnectionMultiplexer.Connect(options);
        }

        public void Stop()
        {
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        public bool IsServerOnline()
        {
            try
            {
                return connection != null && connection.IsConnected && connection.GetDatabase().Ping() >= TimeSpan.Zero;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Publishes the serialised message; true when a subscriber of the channel received it.
        /// </summary>
        public bool IsServerAlive<T>(REDIS_CHANNEL channel, T message)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, message);
                    return connection.GetSubscriber().Publish(RedisChannel.Literal(channel.ToString()), ms.ToArray()) > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
