/*
 * Declares an item contract with init, plain or data-driven refresh and Destory, plus IStateNode's
 * lifecycle methods tied to a StateMachine.
 */
using UnityEngine;

public interface IItemBase
{
    void Init();

    void Refresh();

    void Refresh<T>(T data);

    void Refresh<T>(T data, int index);

    //销毁
    void Destory();
}

public interface IStateNode
{
    void OnCreate(StateMachine machine);
    void OnEnter();
    void SysUpdate();
    void FixedUpdate();
    void LateUpdate();
    void OnExit();
}
