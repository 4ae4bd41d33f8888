/*
 * Keeps the recovery service and then the client service running by starting each one that is
 * neither running nor start-pending. A pass runs once at start and then every five seconds on a
 * background thread. The shared lock keeps start and stop passes from interleaving. Stopping sets
 * a flag the loop checks, waits up to five seconds for the thread, then aborts it.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using HAUtility;
using HAUtility.DataDefinition;

namespace HAClientUi.Handler
{
    class HAServiceChecker
    {
        /// <summary>
        /// Held by both the start and the stop pass, so the polling thread and a caller never query
        /// or change the two services at the same time.
        /// </summary>
        object lockObj = new object();

        Thread threadHAServiceChecker;
        /// <summary>
        /// Read once per loop pass, so after it is set the thread can still finish its current
        /// sleep and one more start pass.
        /// </summary>
        bool bStopThread;

        public void StartHAServiceChecker()
        {
            bStopThread = false;
            
            StartHAClientServices();

            // A repeat call while the thread exists only runs the immediate pass and clears the
            // flag; no second thread is created.
            if (threadHAServiceChecker == null)
            {
                threadHAServiceChecker = new Thread(HAServiceCheckerThreadFunc) { IsBackground = true };
                threadHAServiceChecker.Start();
            }
        }

        public void StopHAServiceChecker()
        {
            bStopThread = true;

            if (threadHAServiceChecker != null)
            {
                // The loop sleeps five seconds per pass, so this wait can time out mid-sleep, and
                // Abort then ends the thread.
                threadHAServiceChecker.Join(5000);
                threadHAServiceChecker.Abort();
                threadHAServiceChecker = null;
            }
        }

        private void StartHAClientServices()
        {
            lock (lockObj)
            {
                ServiceController sc = null;
                try
                {
                    sc = new ServiceController(HAEnvironment.HA_RECOVERY_SERVICE_NAME);
                    if (sc != null)
                    {
                        // Start is skipped for a running or starting service because
                        // ServiceController.Start throws on a service that is already running.
                        if (sc.Status != ServiceControllerStatus.Running &&
                            sc.Status != ServiceControllerStatus.StartPending)
                        {
                            sc.Start();
                        }
                        sc.Dispose();
                        sc = null;
                    }
                }
                catch (System.Exception)
                {
                    // A missing recovery service does not keep the client service from starting.
                    if (sc != null)
                    {
                        sc.Dispose();
                        sc = null;
                    }
                }

                // A separate try lets the client service still be started when the recovery
                // service is missing or fails.
                try
                {
                    sc = new ServiceController(HAEnvironment.HA_CLIENT_SERVICE_NAME);
                    if (sc != null)
                    {
                        if (sc.Status != ServiceControllerStatus.Running &&
                            sc.Status != ServiceControllerStatus.StartPending)
                        {
                            sc.Start();
                        }
                        sc.Dispose();
                        sc = null;
                    }
                }
                catch (System.Exception)
                {
                    // Errors are dropped here; the polling thread retries on its next pass.
                    if (sc != null)
                    {
                        sc.Dispose();
                    }
                }
            }
        }

        private void StopHAClientServices()
        {
            lock (lockObj)
            {
                ServiceController sc;

                // With no try here, an exception from a missing service reaches the caller and
                // leaves the client service untouched.
                sc = new ServiceController(HAEnvironment.HA_RECOVERY_SERVICE_NAME);
                if (sc != null)
                {
                    if (sc.Status != ServiceControllerStatus.Stopped &&
                        sc.Status != ServiceControllerStatus.StopPending)
                    {
                        sc.Stop();
                    }
                    sc.Dispose();
                    sc = null;
                }

                sc = new ServiceController(HAEnvironment.HA_CLIENT_SERVICE_NAME);
                if (sc != null)
                {
                    if (sc.Status != ServiceControllerStatus.Stopped &&
                            sc.Status != ServiceControllerStatus.StopPending)
                    {
                        sc.Stop();
                    }
                    sc.Dispose();
                    sc = null;
                }
            }
        }

        public void HAServiceCheckerThreadFunc()
        {
            // The sleep comes first, so the thread's first pass runs five seconds after the one in
            // StartHAServiceChecker.
            while (!bStopThread)
            {
                System.Threading.Thread.Sleep(5000);

                StartHAClientServices();
            }
        }

    }
}
