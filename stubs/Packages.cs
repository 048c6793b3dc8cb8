// A plain stand-in for Unity's events, scene manager, UI, Input System and TextMeshPro, not those packages themselves.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // A load takes effect at the end of the frame: every object goes, then the host builds the new scene.
    public static class SceneManager
    {
        static string pending;
        static Scene active;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Finish()
        {
            if (pending == null)
                return;
            foreach (GameObject gameObject in GameObject.all.ToArray())
                gameObject.Destroy();
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.InputSystem
{
    public class InputActionAsset
    {
        readonly List<InputActionMap> maps = new List<InputActionMap>();

        public InputActionMap AddActionMap(string name)
        {
            maps.Add(new InputActionMap { name = name });
            return maps[^1];
        }

        public InputActionMap FindActionMap(string nameOrId) => maps.Find(m => m.name == nameOrId);
    }

    public class InputActionMap
    {
        readonly List<InputAction> actions = new List<InputAction>();
        public string name;

        public InputAction AddAction(string name)
        {
            actions.Add(new InputAction { name = name });
            return actions[^1];
        }

        public InputAction FindAction(string nameOrId) => actions.Find(a => a.name == nameOrId);
    }

    public class InputAction
    {
        public struct CallbackContext
        {
            public InputAction action { get; internal set; }
        }

        object value;
        public string name;

        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public TValue ReadValue<TValue>() where TValue : struct => value is TValue read ? read : default;

        // The host's call: performs the action with a value, or cancels it when the value is null.
        public void Trigger(object value)
        {
            this.value = value;
            (value == null ? canceled : performed)?.Invoke(new CallbackContext { action = this });
        }
    }
}

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object
    {
    }

    public class TMP_TextInfo
    {
        public int lineCount;
    }

    // There is no renderer: a text's lines are its lines.
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
        public TMP_FontAsset font;
        public int maxVisibleCharacters = 99999;
        public TMP_TextInfo textInfo = new TMP_TextInfo();

        public void ForceMeshUpdate() => textInfo.lineCount = text.Split('\n').Length;
    }
}
