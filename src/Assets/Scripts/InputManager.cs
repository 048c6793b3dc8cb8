/*
 * Connects the Input System's Player action map to static state. Move writes PlayerMoveX and
 * PlayerMoveY, while Interact and Pause each raise a static Action and set a this-frame flag.
 * Handlers are attached in OnEnable and detached in OnDisable on the same actions.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InputManager : MonoBehaviour
{
    public static InputManager Instance;

    public InputActionAsset Asset;

    public static float PlayerMoveX { get; private set; }
    public static float PlayerMoveY { get; private set; }

    public static bool MousePressedThisFrame { get; private set; }
    public static bool PausePressedThisFrame { get; private set; }

    public static bool GamePaused { get ; set; }

    public static System.Action Mousepressed;

    public static System.Action PausePressed;
    public void OnEnable()
    {
        Instance = this;

        Asset.FindActionMap("Player").FindAction("Move").performed += MovePerformed;
        // Canceled is routed here too, so releasing the keys reads a zero vector and stops
        // movement instead of keeping the last value.
        Asset.FindActionMap("Player").FindAction("Move").canceled += MovePerformed;

        Asset.FindActionMap("Player").FindAction("Interact").performed += MousePerformed;

        Asset.FindActionMap("Player").FindAction("Pause").performed += PausePerformed;
    }
    public void OnDisable()
    {
        Asset.FindActionMap("Player").FindAction("Move").performed -= MovePerformed;
        Asset.FindActionMap("Player").FindAction("Move").canceled -= MovePerformed;

        Asset.FindActionMap("Player").FindAction("Interact").performed -= MousePerformed;

        Asset.FindActionMap("Player").FindAction("Pause").performed -= PausePerformed;
    }
    public void Update()
    {
       
    }

    /// <summary>
    /// Clears the this-frame flags at the end of every frame, so each press reads true only until
    /// the LateUpdate after its callback.
    /// </summary>
    public void LateUpdate()
    {
        if (MousePressedThisFrame == true)
        {
            MousePressedThisFrame = false;
        }
        if (PausePressedThisFrame == true)
        {
            PausePressedThisFrame = false;
        }
    }

    private void MovePerformed(InputAction.CallbackContext e)
    {
        Vector2 vec = e.action.ReadValue<Vector2>();

        PlayerMoveX = vec.x;
        PlayerMoveY = vec.y;
    }

    private void MousePerformed(InputAction.CallbackContext e)
    {
        // Subscribers such as ClickCursor.MouseClick run inside the input callback, before the
        // flag is set.
        Mousepressed?.Invoke();

        MousePressedThisFrame = true;
       

    }

    private void PausePerformed(InputAction.CallbackContext e)
    {
        PausePressed?.Invoke();

        PausePressedThisFrame = true;
    }
}
