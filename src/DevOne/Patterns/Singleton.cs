using UnityEngine;

namespace DevOne.Patterns
{
    /// <summary>
    /// One instance per scene: Instance is looked up in the scene when first asked, and Awake sets
    /// it before calling InitInAwake.
    /// </summary>
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            instance = (T)this;
            InitInAwake();
        }

        public abstract void InitInAwake();
    }
}
