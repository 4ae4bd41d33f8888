using System;
using System.Windows.Forms;
using HAUtility.Redis;

namespace HAClientUi.Control
{
    /// <summary>
    /// Logs on to the HA server's login Redis with the server password. The outcome of the last
    /// Login holds for the whole program until Logout.
    /// </summary>
    public class HALogin : Form
    {
        private static bool isLogon;

        private readonly string serverAddress;
        private readonly int port;
        private readonly string password;

        public HALogin(string serverAddress, int port, string password)
        {
            this.serverAddress = serverAddress;
            this.port = port;
            this.password = password;
        }

        public void Login()
        {
            RedisPublisher publisher = new RedisPublisher(serverAddress, port, password);
            try
            {
                publisher.Start();
                isLogon = publisher.IsServerOnline();
            }
            catch (Exception)
            {
                isLogon = false;
            }
            finally
            {
                publisher.Stop();
            }
        }

        public static bool CheckLogon()
        {
            return isLogon;
        }

        public static void Logout()
        {
            isLogon = false;
        }
    }
}
