/*
 * Tests whether anything accepts a TCP connection on port 1433 of the local machine, which is SQL
 * Server's default port, and can print to the console the addresses a host name resolves to. The
 * two static methods share no state.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// functions to access the local sql server
    /// </summary>
    public static class MBSSQLServerHelper
    {
        public static void DoGetHostAddresses(string hostname)
        {
            IPAddress[] addresses = Dns.GetHostAddresses(hostname);
            Console.WriteLine("GetHostAddresses({0}) returns:", hostname);
            
            foreach (IPAddress address in addresses)
            {
                Console.WriteLine("    {0}", address);
            }
        }

        public static bool CheckSQLServerAvailable()
        {
            try
            {
                IPHostEntry Host = new IPHostEntry();
                // Only the first address that localhost resolves to is tried. Any failure in
                // resolving or connecting, such as a refused connection, lands in the catch and
                // yields false.
                Host = Dns.Resolve("localhost");
                System.Net.IPAddress address;
                address = Host.AddressList[0];
                
                TcpClient client = new TcpClient();
                client.Connect(address, 1433);
                client.Close();          
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
