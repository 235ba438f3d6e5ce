/*
 * Draws a progress bar with immediate-mode GUI whose fill follows barDisplay, a static value that
 * Update moves every frame through fillFuel. The value is capped at 1, where speed changes sign,
 * so it then falls. When it reaches 0.5, Update shows the controls, hides the pipe and bar,
 * destroys the civilian and a collider, and sets it back to 1. Both values are static, so every
 * instance shares them.
 */
using UnityEngine;

public class fuelbarController2 : MonoBehaviour
{

    public Texture2D progressBarEmpty;
    public Texture2D progressBarFull;
    public static float speed = 0.021f;
    public static float barDisplay = 1f;
    public Vector2 pos = new Vector2(120, 280);
    public Vector2 size = new Vector2(400, 50);
    private GUIStyle currentStyle;
    public GameObject controls;
    public GameObject civilian;
    public GameObject fuelpipe;
    public GameObject fuelbar;
    public GameObject Destroypumpcollider;



    public void OnGUI()
    {
        // draw the background:
        GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
        GUI.Box(new Rect(0, 0, size.x, size.y), progressBarEmpty);

        // draw the filled-in part:
        InitStyles();
        GUI.BeginGroup(new Rect(0, 0, size.x / barDisplay, size.y));
        // The fill is shifted right by size.x / barDisplay - size.x and clipped by the outer
        // group: with width 400, barDisplay 1 shows all 400, 0.8 shows 300, and 0.5 shows nothing.
        GUI.Box(new Rect(-size.x + size.x / barDisplay, 0, size.x, size.y), progressBarFull, currentStyle);
        GUI.EndGroup();
        GUI.EndGroup();
    }

    // Use this for initialization
    void Start()
    {

      
    }
    // Update is called once per frame
    void Update()
    {

        fillFuel();
        if (barDisplay <= 0.5f) // fuel disappear and increase border and pipe with no  fuel and pipe disappear 
            {
            controls.SetActive(true);
            fuelpipe.SetActive(false);
                  Destroy(civilian);
            fuelbar.SetActive(false);
            Destroy(Destroypumpcollider);
            barDisplay = 1;
    }

  
    

}
    public void fillFuel()
    {
        print("injection2 is activated");
        // With speed negative, the value falls 0.021 per second and reaches 0.5 about 24 seconds
        // after the first flip.
        barDisplay += speed * Time.deltaTime;

        if (barDisplay >= 1)
        {
            barDisplay = 1;
            speed = speed * (-1);
        }


    }
    public float Sec
    {
        get;
        set;
    }


    void InitStyles()
    {
        if (currentStyle == null)
        {
            currentStyle = new GUIStyle(GUI.skin.box);
            currentStyle.normal.background = MakeTex(2, 2, new Color(1f, 0f, 1f, 0.7f));
        }
    }


    private Texture2D MakeTex(int width, int height, Color col)
    {
        Color[] pix = new Color[width * height];
        for (int i = 0; i < pix.Length; ++i)
        {
            pix[i] = col;
        }
        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        result.Apply();
        return result;
    }


}
