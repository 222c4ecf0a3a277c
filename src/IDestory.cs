/*
 * Declares one parameterless Destory method; implementers must use this exact spelling.
 */
using UnityEngine;

public interface IDestory
{
    void Destory();
}
