/*
 * Lists this machine's non-loopback cards and names each by a key built from its description and
 * MAC address. GetIPv4SubnetList(string) turns a stored key back into the card's IPv4 addresses
 * and masks. IPSubnetList gives those as two comma-joined strings in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace HAUtility.Network
{
    /// <summary>
    /// Addresses of a card, each with its subnet mask.
    /// </summary>
    public class IPSubnetList : List<KeyValuePair<string, string>>
    {
        public string ToIPString()
        {
            // Joins only the addresses, so two entries give "a,b" and an empty list gives an empty
            // string.
            return string.Join(HAEnvironment.DELIMITER_IP_ADDRESS, this.Select(a => a.Key));
        }

        public string ToSubnetString()
        {
            // Masks come out in the same order as ToIPString, so the nth mask belongs to the nth
            // address.
            return string.Join(HAEnvironment.DELIMITER_IP_ADDRESS, this.Select(a => a.Value));
        }
    }

    /// <summary>
    /// This machine's network cards, named by a key of their description and MAC address.
    /// </summary>
    public static class NetworkConfigurator
    {
        public static bool GetNICList(out List<NetworkInterface> nicList)
        {
            try
            {
                nicList = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();
                return true;
            }
            catch (Exception)
            {
                nicList = null;
                // On failure the out list is null, so callers must test the return value before
                // using it.
                return false;
            }
        }

        public static string ConvertBytesToMACString(byte[] bytes)
        {
            // Each byte becomes two upper-case hex digits, so a six-byte address gives 17
            // characters.
            return string.Join("-", bytes.Select(b => b.ToString("X2")));
        }

        public static string MakeNICKey(string description, string macAddress)
        {
            return description + " [" + macAddress + "]";
        }

        public static string GetNICKey(NetworkInterface nic)
        {
            return MakeNICKey(nic.Description, ConvertBytesToMACString(nic.GetPhysicalAddress().GetAddressBytes()));
        }

        public static string GetMACFromKey(string key)
        {
            // The last '[' is used, so a description that itself holds '[' still works. With no
            // '[' at all, the whole key is returned, less any trailing ']'.
            return key.Substring(key.LastIndexOf('[') + 1).TrimEnd(']');
        }

        /// <summary>
        /// The IPv4 addresses and masks of the card with this key; empty when no card has it.
        /// </summary>
        public static IPSubnetList GetIPv4SubnetList(string key)
        {
            List<NetworkInterface> nicList;
            // The key of every current card is rebuilt and compared whole, so a stored key stops
            // matching once the card's description or MAC changes.
            NetworkInterface nic = GetNICList(out nicList) ? nicList.Find(n => GetNICKey(n) == key) : null;
            return nic == null ? new IPSubnetList() : GetIPv4SubnetList(nic);
        }

        public static IPSubnetList GetIPv4SubnetList(NetworkInterface nic)
        {
            IPSubnetList addresses = new IPSubnetList();
            foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork))
            {
                addresses.Add(new KeyValuePair<string, string>(address.Address.ToString(), address.IPv4Mask.ToString()));
            }
            return addresses;
        }
    }
}
