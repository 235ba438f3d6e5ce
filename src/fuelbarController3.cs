/*
 * Draws a GUI progress bar driven by a static barDisplay that fillFuel raises each frame until it
 * hits 1, where speed flips sign so the value then falls. At 0.5, Update hides the bar, swaps
 * civilian1 for civilian2, destroys a collider and resets the value to 1. speed is never flipped
 * back, so after each reset the value falls from 1 again. Both values are static and shared by
 * every instance.
 */
using UnityEngine;

public class fuelbarController3 : MonoBehaviour
{
    private Animator animator;
    public Texture2D progressBarEmpty;
    public Texture2D progressBarFull;
    public static float speed = 0.021f;
    public static float barDisplay = 1f;
    public Vector2 pos = new Vector2(120, 280);
    public Vector2 size = new Vector2(400, 50);
    private GUIStyle currentStyle;
    public GameObject controls;
    public GameObject fuelbar;
    public GameObject civilian;
    public GameObject civilian2;
    public GameObject civilian1;
    public GameObject DestroyTireshopcollider;

    public void OnGUI()
    {
        // draw the background:
        GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
        GUI.Box(new Rect(0, 0, size.x, size.y), progressBarEmpty);

        // draw the filled-in part:
        InitStyles();
        GUI.BeginGroup(new Rect(0, 0, size.x / barDisplay, size.y));
        // The outer group clips to size.x, and this box starts size.x / barDisplay - size.x to the
        // right: with width 400, barDisplay 0.75 gives an offset of about 133, leaving about 267
        // filled.
        GUI.Box(new Rect(-size.x + size.x / barDisplay, 0, size.x, size.y), progressBarFull, currentStyle);
        GUI.EndGroup();
        GUI.EndGroup();
    }

    // Use this for initialization
    void Start()
    {

        

        print("fuelbarController3 activated!!");
    }
    // Update is called once per frame
    void Update()
    {
        animator = civilian.GetComponent<Animator>();

       
        fillFuel();

        if (barDisplay <= 0.5f)
        {
            fuelbar.SetActive(false);

            civilian1.SetActive(false);
            civilian2.SetActive(true);

      
            Destroy(DestroyTireshopcollider);
            barDisplay = 1;
        }

       
    }

    public void fillFuel()
    {
        print("injection3 is activated");
        barDisplay += speed*Time.deltaTime;
       
        if (barDisplay >= 1)
        {
            barDisplay = 1;
            // barDisplay starts at 1, so the first frame already caps it and turns speed negative.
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
        // The style is built once and cached, because GUI.skin can only be read inside OnGUI.
        if (currentStyle == null)
        {
            currentStyle = new GUIStyle(GUI.skin.box);
            currentStyle.normal.background = MakeTex(2, 2, new Color(1f, 0f, 1f, 0.7f));
        }
    }

    /// <summary>
    /// Fills width * height pixels with one color. Here that gives a 2x2 translucent magenta
    /// background for the fill.
    /// </summary>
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
