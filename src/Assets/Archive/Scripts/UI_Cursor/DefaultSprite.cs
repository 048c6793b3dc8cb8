using UnityEngine;

public class DefaultSprite : MonoBehaviour
{

   public static DefaultSprite Instance;

   public Sprite DefaultIcon;
   

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        // Must go in first so that index 0 is the default icon.
        CursorSprite.cursorIcons.Add( DefaultIcon );
    }

   private void OnDisable()
   {
        // Resets the shared static stack, so the next load starts empty.
        CursorSprite.masks.Clear( );
       CursorSprite.cursorIcons.Clear( );
       CursorSprite.index = 0;
   }

    // Update is called once per frame
    void Update()
    {
        
    }
}
