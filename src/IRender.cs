/*
 * Declares a single parameterless Render method for implementers to provide.
 */
using UnityEngine;

public interface IRender
{
    void Render();
}
