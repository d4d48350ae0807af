using Example;
using NUnit.Framework;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// A test on the example's scene, destroyed after it so that no test leans on another's statics.
    /// </summary>
    public abstract class SceneTest
    {
        protected Scene Scene;

        [TearDown]
        public void DestroyScene()
        {
            Scene.Destroy();
            Player.RunFrame();
        }
    }
}
