using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Calvelin_RenroTor_Race_Hub.Services;
using JetBrains.Annotations;
using UnityEngine;

namespace ServicesAndManagers
{
    public class InternetConnectionService : MonoBehaviour
    {
        /// <summary>
        /// MinValue makes the first read of IsConnectedToInternet always run a check, even before
        /// Awake.
        /// </summary>
        private static DateTime _timeLastCheck = DateTime.MinValue;
        [SerializeField] private string addressToPing;
        [SerializeField] [UsedImplicitly] private bool isConnected;

        /// <summary>
        /// Time in milliseconds configuring how long we wait for an answer 
        /// </summary>
        [SerializeField] private int pingTimeout = 1000;

        private static bool _isConnectedToInternet;

        private static InternetConnectionService _instance;

        /// <summary>
        /// Returns true if the last time a call to the internet, we received an answer.
        ///
        /// The check is performed on startup and repeated when the cached value is older than a minute,
        /// any other call will use the cached value for best performance
        /// </summary>
        public static bool IsConnectedToInternet
        {
            get
            {
                // Rechecks only when the last check is over one minute old; e.g. a read at
                // 10:00:30 after a check at 10:00:00 returns the cached value.
                if ((DateTime.Now - _timeLastCheck).TotalMinutes > 1.0)
                {
                    // Runs synchronously on the caller's thread, so a stale read can block for
                    // DNS, ping timeout and a download.
                    CheckInternetConnectionState();
                }

                return _isConnectedToInternet;
            }

            private set
            {
                _isConnectedToInternet = value;
                // Mirrors the value into the serialized field so it is visible in the inspector,
                // once an instance has woken.
                if (_instance != null)
                    _instance.isConnected = value;
            }
        }

        /// <summary>
        /// Perform typical Unity per-instance initialization.
        /// </summary>
        private void Awake()
        {
            // Must run before the check, which reads addressToPing and pingTimeout through
            // _instance.
            SingletonInstanceCheck();
            CheckInternetConnectionState();
        }

        /// <summary>
        /// Check if this instance breaks the singleton pattern
        /// </summary>
        private void SingletonInstanceCheck()
        {
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }

            _instance = this;
        }

        /// <summary>
        /// Method checking, if we can connect to an arbitrary address on the internet
        /// </summary>
        private static void CheckInternetConnectionState()
        {
            // Stamped before the work, so a failing check is not retried until a minute later
            // either.
            _timeLastCheck = DateTime.Now;

            // Read address IP from URI address strings provided in inspector
            IPHostEntry host = null;
            IPAddress ipAddress = null;

            try
            {
                host = Dns.GetHostEntry(_instance.addressToPing);
            }
            catch (Exception e)
            {
                ErrorInformer.AddErrorMessage("Unable to resolve DNS host entry");
                ErrorInformer.AddException(e);
                // Failure is recorded but execution continues; host stays null and the IPv4 step
                // below also fails.
                IsConnectedToInternet = false;
            }

            if (host != null)
                ipAddress = host.AddressList.FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);

            // Only IPv4 addresses are pinged; a host with only IPv6 entries counts as unreachable
            // by ping.
            if (ipAddress == null)
            {
                IsConnectedToInternet = false;
                ErrorInformer.AddMessageWithTrace("Unable to connect to internet - Didn't find IpV4 address to download site", null);
            }

            using var ping = new Ping();

            // Now we ping the destination - get reply for the newly passed destination IP
            try
            {
                if (ipAddress != null)
                {
                    var pingReply = ping.Send(ipAddress, _instance.pingTimeout);
                    // Any status other than Success, or a null reply, counts as offline.
                    IsConnectedToInternet = pingReply is { Status: IPStatus.Success };
                }
            }
            catch (Exception e)
            {
                ErrorInformer.AddErrorMessage("Unable to connect to internet - Ping failed");
                ErrorInformer.AddException(e);
                IsConnectedToInternet = false;
            }

            //If pinging was fine, just return.
            if (IsConnectedToInternet)
            {
                ErrorInformer.AddErrorMessage("Connected to internet with Ping");
                return;
            }

            //Else, we have to check in a different way. If both fail we'll say there is no connection.
            try
            {
                // Second route for networks that block ICMP: a successful download with the
                // expected content counts as online.
                using (var client = new WebClient())
                {
                    var fileData = client.DownloadData("https://downloads.example/connectivity/InternetConnectionTest.txt");
                    // Content must match exactly; any other body leaves the ping result (false) in
                    // place.
                    if (System.Text.Encoding.UTF8.GetString(fileData).Equals("Hej"))
                    {
                        IsConnectedToInternet = true;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorInformer.AddErrorMessage("Unable to connect to internet - File download unsuccessful");
                ErrorInformer.AddException(e);
                IsConnectedToInternet = false;
            }
            
            if (IsConnectedToInternet)
            {
                ErrorInformer.AddErrorMessage("Connected to internet with File download");
            }
        }
    }
}
