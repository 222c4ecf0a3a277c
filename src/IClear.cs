/*
 * Declares a single parameterless Clear method for implementers.
 */
using UnityEngine;

public interface IClear
{
    void Clear();
}
