using UnityEngine;

namespace RalroTix
{
    /// <summary>
    /// Holds a game object that GameObjectSwapperExtension.swap replaces with a new instance.
    /// </summary>
    public interface IGameObjectSwapper
    {
        GameObject current { get; set; }
    }
}
