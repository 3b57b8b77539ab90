using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetup
{
    /// <summary>
    /// A method-setup session of a command context: the method's compounds are being set up from
    /// one sample data file. A context has at most one session; Dispose ends it.
    /// </summary>
    public sealed class MethodSetupSession : IDisposable
    {
        private static readonly Dictionary<AppCommandContext, MethodSetupSession> s_sessions = new Dictionary<AppCommandContext, MethodSetupSession>();

        private readonly AppCommandContext m_context;
        private readonly CompoundSetup m_compoundSetup;

        private MethodSetupSession(AppCommandContext context, string dataFileName)
        {
            m_context = context;
            m_compoundSetup = new CompoundSetup(dataFileName);
        }

        /// <summary>
        /// Starts the context's session on the sample data file, ending the one before.
        /// </summary>
        public static MethodSetupSession Start(AppCommandContext context, string dataFileName)
        {
            MethodSetupSession session = new MethodSetupSession(context, dataFileName);
            lock (s_sessions)
            {
                s_sessions[context] = session;
            }
            return session;
        }

        public static bool IsActive(AppCommandContext context)
        {
            lock (s_sessions)
            {
                return s_sessions.ContainsKey(context);
            }
        }

        /// <summary>
        /// The context's session, or null when none is active.
        /// </summary>
        public static MethodSetupSession GetInstance(AppCommandContext context)
        {
            MethodSetupSession session;
            lock (s_sessions)
            {
                s_sessions.TryGetValue(context, out session);
            }
            return session;
        }

        public CompoundSetup CompoundSetup
        {
            get { return m_compoundSetup; }
        }

        public void Dispose()
        {
            lock (s_sessions)
            {
                MethodSetupSession session;
                if (s_sessions.TryGetValue(m_context, out session) && session == this)
                {
                    s_sessions.Remove(m_context);
                }
            }
        }
    }

    /// <summary>
    /// The compounds' setup of a session: the sample data file they are set up from.
    /// </summary>
    public sealed class CompoundSetup
    {
        private readonly SetupFileInformation m_fileInformation;

        internal CompoundSetup(string dataFileName)
        {
            m_fileInformation = new SetupFileInformation(dataFileName);
        }

        public SetupFileInformation FileInformation
        {
            get { return m_fileInformation; }
        }
    }

    /// <summary>
    /// The sample data file of a method-setup session.
    /// </summary>
    public sealed class SetupFileInformation
    {
        private readonly string m_dataFileName;

        internal SetupFileInformation(string dataFileName)
        {
            m_dataFileName = dataFileName;
        }

        public string DataFileName
        {
            get { return m_dataFileName; }
        }
    }
}
