/*
 * Wraps one command context so a window can talk to this object instead of the context. The
 * constructor subscribes six handlers to the context's progress events, and each handler raises
 * the matching event declared here with this state as sender. Commands go straight to the
 * context's Invoke. Dispose removes those six subscriptions and clears the context field, after
 * which Context returns null and ExecuteCommand must not be called.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The state a program presents over one command context: the instrument it serves, the commands
    /// it runs on the context, and the context's progress events, relayed with this state as sender.
    /// </summary>
    public partial class PresentationState : IDisposable
    {
        private AppCommandContext m_context;
        private readonly InstrumentType m_instrumentType;

        public PresentationState(AppCommandContext context, InstrumentType instrumentType)
        {
            m_context = context;
            m_instrumentType = instrumentType;
            // These subscriptions make the context hold a reference to this state, so it stays
            // reachable as long as the context does until Dispose removes them.
            m_context.DeconvolutionStart += OnDeconvolutionStart;
            m_context.DeconvolutionStep += OnDeconvolutionStep;
            m_context.CompoundIdentificationStart += OnCompoundIdentificationStart;
            m_context.CompoundIdentificationStep += OnCompoundIdentificationStep;
            m_context.AnalysisStart += OnAnalysisStart;
            m_context.AnalysisStep += OnAnalysisStep;
        }

        public AppCommandContext Context
        {
            get { return m_context; }
        }

        public InstrumentType InstrumentType
        {
            get { return m_instrumentType; }
        }

        public event EventHandler<AnalysisEventArgs> DeconvolutionStart;
        public event EventHandler<AnalysisEventArgs> DeconvolutionStep;
        public event EventHandler<AnalysisEventArgs> CompoundIdentificationStart;
        public event EventHandler<AnalysisEventArgs> CompoundIdentificationStep;
        public event EventHandler<AnalysisEventArgs> AnalysisStart;
        public event EventHandler<AnalysisEventArgs> AnalysisStep;

        /// <summary>
        /// Runs the command on the context (through its command history) and returns its result.
        /// </summary>
        public object ExecuteCommand(AppCommandBase command)
        {
            return m_context.Invoke(command);
        }

        /// <summary>
        /// Stops relaying the context's events; the context itself is left to its owner.
        /// </summary>
        public void Dispose()
        {
            // The null check makes a second Dispose skip the unsubscribing, since the first call
            // cleared the field.
            if (null != m_context)
            {
                m_context.DeconvolutionStart -= OnDeconvolutionStart;
                m_context.DeconvolutionStep -= OnDeconvolutionStep;
                m_context.CompoundIdentificationStart -= OnCompoundIdentificationStart;
                m_context.CompoundIdentificationStep -= OnCompoundIdentificationStep;
                m_context.AnalysisStart -= OnAnalysisStart;
                m_context.AnalysisStep -= OnAnalysisStep;
                // Clearing the field is what marks this state as disposed; Context then returns
                // null.
                m_context = null;
            }
            GC.SuppressFinalize(this);
        }

        #region Relayed events

        /// <summary>
        /// The event's delegate is read once at the call site and passed in, so the null test and
        /// the call use the same delegate even if a subscriber is removed in between.
        /// </summary>
        private void Relay(EventHandler<AnalysisEventArgs> handler, AnalysisEventArgs e)
        {
            if (null != handler)
            {
                // The context's sender is dropped and replaced by this state; the event arguments
                // pass through unchanged.
                handler(this, e);
            }
        }

        /// <summary>
        /// Each handler serves one event; adding a relayed event needs a handler here, a
        /// subscription in the constructor and its removal in Dispose.
        /// </summary>
        private void OnDeconvolutionStart(object sender, AnalysisEventArgs e) { Relay(DeconvolutionStart, e); }
        private void OnDeconvolutionStep(object sender, AnalysisEventArgs e) { Relay(DeconvolutionStep, e); }
        private void OnCompoundIdentificationStart(object sender, AnalysisEventArgs e) { Relay(CompoundIdentificationStart, e); }
        private void OnCompoundIdentificationStep(object sender, AnalysisEventArgs e) { Relay(CompoundIdentificationStep, e); }
        private void OnAnalysisStart(object sender, AnalysisEventArgs e) { Relay(AnalysisStart, e); }
        private void OnAnalysisStep(object sender, AnalysisEventArgs e) { Relay(AnalysisStep, e); }

        #endregion
    }
}
