/*
 * Hosts a server-mode service object instead of the plain in-process one. Creation follows the
 * inherited sequence of lock, sink registration and optional start, but builds the object with
 * ServiceObject.CreateServer. Cleanup first disconnects it from .NET Remoting, then runs the
 * inherited stop, unregister and dispose steps.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// Application context for server.
    /// </summary>
    sealed internal class AppContextServer : AppContextLocal
    {
        /// <summary>
        /// Category for debug.
        /// </summary>
        private const string CatBase = "AppContextServer";
        private const string CatError = "[ERROR] " + CatBase; 
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        /// <summary>
        /// Create and initialize the service object.
        /// </summary>
        protected override ServiceObject InitializeServiceObject(bool startService)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatEnter);

                ServiceObject so = null;
                ISynchronizeInvoke.Invoke(new EventHandler((sender, e) =>
                    {
                        try
                        {
                            // The only difference from the base initialization is this factory
                            // call; failure handling and the later UserStart are the same.
                            so = ServiceObject.CreateServer();
                            so.Lock();
                            so.EventSink(this, true);
                        }
                        catch (Exception)
                        {
                            if (null != so)
                                so.Dispose();
                            throw;
                        }
                    }), new object[] { null, EventArgs.Empty });

                if (startService)
                    so.UserStart();

                return so;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatFinish);
            }
        }

        /// <summary>
        /// Clean up the service object for the context.
        /// </summary>
        protected override void CleanupServiceObject(ServiceObject so)
        {
            // Disconnecting first stops the object from receiving remote calls through Remoting
            // channels before it is stopped and disposed by the base cleanup.
            System.Runtime.Remoting.RemotingServices.Disconnect(so);
            base.CleanupServiceObject(so);
        }
    }
}
