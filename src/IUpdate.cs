/*
 * Declares a single parameterless Update method for implementers to provide.
 */
using UnityEngine;

public interface IUpdate
{
    void Update();
}
