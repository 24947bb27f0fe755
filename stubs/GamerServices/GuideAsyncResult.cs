// Stand-in helper for XNA GamerServices' asynchronous calls (message box, avatar description):
// an IAsyncResult that carries the call's answer.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    internal class GuideAsyncResult : IAsyncResult
    {
        public GuideAsyncResult(object state, object result)
        {
            AsyncState = state;
            Result = result;
        }

        public object Result { get; private set; }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return new ManualResetEvent(true); }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }
    }
}
