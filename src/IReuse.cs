/*
 * Declares the Spawn and UnSpawn hooks that a reusable object implements.
 */
using UnityEngine;

public interface IReuse
{
    void Spawn();
    void UnSpawn();
}
