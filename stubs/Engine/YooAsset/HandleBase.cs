// Stand-in for YooAsset's handle base: a load that finishes on a later engine frame (or at once for sync loads);
// Task completes then.
using System;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;

namespace YooAsset
{
    public abstract class HandleBase
    {
        private readonly TaskCompletionSource<bool> _done = new TaskCompletionSource<bool>();

        internal HandleBase()
        {
        }

        public bool IsValid { get; private set; } = true;

        /// <summary>Completes (never faults) when the load has finished, whether it succeeded or not.</summary>
        public Task Task => _done.Task;

        public void Release()
        {
            IsValid = false;
        }

        /// <summary>Runs the load now (sync) or at the first engine tick of a later frame (async).</summary>
        internal void Start(bool sync)
        {
            if (sync)
            {
                Finish();
            }
            else
            {
                UniTask.RunNextFrame(Finish);
            }
        }

        private void Finish()
        {
            try
            {
                Load();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("[YooAsset] " + e.Message);
            }
            _done.TrySetResult(true);
        }

        /// <summary>Does the actual work; an exception is logged and leaves the handle without a result.</summary>
        internal abstract void Load();
    }
}
