// Stand-in for YooAsset's handle base and operation status: a load that finishes on a later engine frame (or at
// once for sync loads); Task completes then, and a coroutine can yield the handle until it is done.
using System;
using System.Collections;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;

namespace YooAsset
{
    public enum EOperationStatus
    {
        None,
        Processing,
        Succeed,
        Failed,
    }

    public abstract class HandleBase : IEnumerator
    {
        private readonly TaskCompletionSource<bool> _done = new TaskCompletionSource<bool>();

        internal HandleBase()
        {
        }

        public EOperationStatus Status { get; private set; } = EOperationStatus.Processing;

        public string LastError { get; private set; }

        public bool IsDone => Status == EOperationStatus.Succeed || Status == EOperationStatus.Failed;

        public bool IsValid { get; private set; } = true;

        public float Progress => IsDone ? 1f : 0f;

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
                Status = EOperationStatus.Succeed;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                Status = EOperationStatus.Failed;
                UnityEngine.Debug.LogError("[YooAsset] " + e.Message);
            }
            try
            {
                OnFinished();
            }
            finally
            {
                _done.TrySetResult(true);
            }
        }

        /// <summary>Does the actual work; an exception marks the handle Failed with its message.</summary>
        internal abstract void Load();

        internal virtual void OnFinished()
        {
        }

        bool IEnumerator.MoveNext() => !IsDone;

        void IEnumerator.Reset()
        {
        }

        object IEnumerator.Current => null;
    }
}
