/*
 * Base of every view (UIWindow, UIWidget). The hooks run in this order: OnInit and OnCreate once
 * when the view is made, OnBind, OnRefresh and OnShow each time it opens, OnHide and OnUnbind
 * each time it closes, and OnDied once when it is destroyed. UIManager drives a window through
 * them; a widget is driven by its window, which binds it when it shows and unbinds it when it hides.
 */
using System;
using UnityEngine;
using UnityTimer;

namespace UIFramework
{
    public abstract class UIBase : MonoBehaviour
    {
        /// <summary>
        /// 打开界面时传入的数据
        /// </summary>
        public object UserData { get; internal set; }

        public abstract UIType Type { get; }

        public bool IsShow { get; private set; }

        // OnBind and OnUnbind alternate, so listeners are never added twice.
        private bool _isBind;

        /// <summary>
        /// 替代构造函数，创建后最先执行
        /// </summary>
        protected virtual void OnInit()
        {
        }

        protected virtual void OnCreate()
        {
        }

        /// <summary>
        /// 添加事件监听
        /// </summary>
        protected virtual void OnBind()
        {
        }

        protected virtual void OnRefresh()
        {
        }

        protected virtual void OnShow()
        {
            IsShow = true;
            gameObject.SetActive(true);
            if (Type == UIType.Widget)
            {
                InnerOnBind();
            }
        }

        protected virtual void OnHide()
        {
            IsShow = false;
            gameObject.SetActive(false);
            if (Type == UIType.Widget)
            {
                InnerOnUnbind();
            }
        }

        /// <summary>
        /// 移除事件监听
        /// </summary>
        protected virtual void OnUnbind()
        {
        }

        protected virtual void OnDied()
        {
            // A widget dies with its window while still bound.
            InnerOnUnbind();
        }

        internal void InnerOnBind()
        {
            if (_isBind)
            {
                return;
            }
            _isBind = true;
            OnBind();
        }

        internal void InnerOnUnbind()
        {
            if (!_isBind)
            {
                return;
            }
            _isBind = false;
            OnUnbind();
        }

        /// <summary>
        /// 挂在界面上的计时器，界面销毁时一起取消
        /// </summary>
        public Timer AttachTimer(float duration, Action onComplete, Action<float> onUpdate = null,
            bool isLooped = false, bool useRealTime = false)
        {
            return Timer.Register(duration, onComplete, onUpdate, isLooped, useRealTime, this);
        }
    }
}
