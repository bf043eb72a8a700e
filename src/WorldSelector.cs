/*
 * Draws a world-selection screen with three pages of level buttons laid side by side on one
 * horizontal strip, and slides between the pages while cross-fading full-screen GUITextures. OnGUI
 * handles the arrow buttons: each click saves the old page in lastWorld, steps currentWorld and
 * resets tiempo to 0. Update then reads that pair each frame, advances tiempo and feeds curva's
 * value at tiempo into both the strip offset and the fades. Within each page, a level unlocks once
 * the previous level's saved score reaches 3000. Clicking an unlocked level shows the loading
 * background and loads a scene built from the world and level numbers.
 */
using UnityEngine;

public class WorldSelector : MonoBehaviour {

    /// <summary>
    /// Horizontal offset of the whole level strip in pixels. It starts at arrowWidth, and page n is
    /// reached at arrowWidth - Screen.width*n.
    /// </summary>
    public float listPosition = 0;

    /// <summary>
    /// Read once when the component is created. For example, a screen 1000 pixels wide gives 100
    /// pixels, so the arrows and the strip margin use that size until the component is created
    /// again.
    /// </summary>
    private float arrowWidth = Screen.width * 0.1f;
    /// <summary>
    /// The pair (currentWorld, lastWorld) picks which fade Update runs, so lastWorld must be set
    /// before currentWorld changes.
    /// </summary>
    public int currentWorld = 0, lastWorld = 0;
    /// <summary>
    /// Number of pages. The right arrow stops at worlds - 1, and the outer GUI group is
    /// Screen.width*worlds wide.
    /// </summary>
    private int worlds = 3;
    /// <summary>
    /// Seconds since the last page change, used as the input to curva. It is reset to 0 on each
    /// arrow click so the transition replays from the start of the curve.
    /// </summary>
    private float tiempo = 0;

    private GameObject music;

	/// <summary>
	/// Full-screen backdrops. Update sets each alpha so that at most two of them are partly visible
	/// at once.
	/// </summary>
	public GUITexture dia,tarde,noche,candy;

	public GUISkin estilo;

	public GameObject loadingBackground;

	/// <summary>
	/// Maps elapsed time to a 0..1 blend factor. Its shape and length set both the slide and the
	/// fade speed.
	/// </summary>
	public AnimationCurve curva;

	private AudioManager audioManager;
	
	/// <summary>
	/// Runs before the first Update and OnGUI, so audioManager is set before the back button can
	/// use it.
	/// </summary>
	void Start () {
		// Needs an active object named exactly "AudioManager" in the scene. Otherwise Find returns
		// null and this line throws.
		audioManager = GameObject.Find("AudioManager").GetComponent(typeof(AudioManager)) as AudioManager;
		currentWorld = 0;
		// Puts page 0 in view right away, with the strip shifted right by the left arrow's width.
		listPosition = arrowWidth;
		loadingBackground.SetActive(false);
    }

    /// <summary>
    /// Each branch fades in the page being entered and fades out the one being left, from
    /// curva(tiempo). It also forces the other backdrops to alpha 0.
    /// </summary>
    void Update ()
    {
        // Page 0 fades in dia over tarde. It only works while dia is not yet fully opaque, so
        // tiempo and the slide stop once the alpha reaches exactly 1.
        if(currentWorld == 0)
        if(dia.color.a != 1)
        {
            // Advances by the frame's time, so the fade speed follows real time and not the
            // frame rate.
            tiempo += Time.deltaTime;
            // Lerp clamps its factor, so curve values outside 0..1 still give alphas in 0..1.
            float tempAlpha = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
            Color tempColor = dia.color;
            tempColor.a = tempAlpha;

            dia.color = tempColor;

            tempAlpha = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
            tempColor = tarde.color;
            tempColor.a = tempAlpha;

            tarde.color = tempColor;

            tempAlpha = 0;
            tempColor = noche.color;
            tempColor.a = tempAlpha;

            noche.color = tempColor;

            tempAlpha = 0;
            tempColor = candy.color;
            tempColor.a = tempAlpha;

            candy.color = tempColor;

            // Because the current position is the start of each step, the strip moves toward the
            // target faster than curva alone suggests. It lands on the target once the curve
            // reaches 1.
            listPosition = Mathf.Lerp(listPosition, arrowWidth, curva.Evaluate(tiempo));

        }


        // Entering page 1 from page 0 blends dia out and tarde in.
        if (currentWorld == 1 && lastWorld == 0)
        {
            // Target for page 1. For example, with a width of 1000 and an arrowWidth of 100, this
            // is -900.
            listPosition = Mathf.Lerp(listPosition, -Screen.width + arrowWidth, curva.Evaluate(tiempo));

            if(lastWorld == 0)
            {
                tiempo += Time.deltaTime;
                float tempAlpha = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
                Color tempColor = tarde.color;
                tempColor.a = tempAlpha;

                tarde.color = tempColor;

                tempAlpha = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
                tempColor = dia.color;
                tempColor.a = tempAlpha;

                dia.color = tempColor;

                tempAlpha = 0;
                tempColor = noche.color;
                tempColor.a = tempAlpha;

                noche.color = tempColor;

                tempAlpha = 0;
                tempColor = candy.color;
                tempColor.a = tempAlpha;

                candy.color = tempColor;
            }
        }

        // Entering page 1 from page 2 blends noche out and tarde in.
        if(currentWorld == 1 && lastWorld == 2)
        {
            listPosition = Mathf.Lerp(listPosition, -Screen.width + arrowWidth, curva.Evaluate(tiempo));
            if (lastWorld == 2)
            {
                tiempo += Time.deltaTime;
                float tempAlpha = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
                Color tempColor = tarde.color;
                tempColor.a = tempAlpha;

                tarde.color = tempColor;

                tempAlpha = 0;
                tempColor = dia.color;
                tempColor.a = tempAlpha;

                dia.color = tempColor;

                tempAlpha = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
                tempColor = noche.color;
                tempColor.a = tempAlpha;

                noche.color = tempColor;

                tempAlpha = 0;
                tempColor = candy.color;
                tempColor.a = tempAlpha;

                candy.color = tempColor;
            }
        }

        // Entering page 2 from page 1 blends tarde out and noche in.
        if (currentWorld == 2 && lastWorld == 1)
        {
            // Target for page 2. For example, with a width of 1000 and an arrowWidth of 100, this
            // is -1900.
            listPosition = Mathf.Lerp(listPosition, -Screen.width * 2 + arrowWidth, curva.Evaluate(tiempo));
            if (lastWorld == 1)
            {
                tiempo += Time.deltaTime;
                float tempAlpha = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
                Color tempColor = tarde.color;
                tempColor.a = tempAlpha;

                tarde.color = tempColor;

                tempAlpha = 0;
                tempColor = dia.color;
                tempColor.a = tempAlpha;

                dia.color = tempColor;

                tempAlpha = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
                tempColor = noche.color;
                tempColor.a = tempAlpha;

                noche.color = tempColor;

                tempAlpha = 0;
                tempColor = candy.color;
                tempColor.a = tempAlpha;

                candy.color = tempColor;
            }
        }

        // Blends candy out and noche in while sliding to page 2's position.
        if(currentWorld == 2 && lastWorld == 3)
        {
            listPosition = Mathf.Lerp(listPosition, -Screen.width * 2 + arrowWidth, curva.Evaluate(tiempo));
            if (lastWorld == 3)
            {
                tiempo += Time.deltaTime;
                float tempAlpha = 0;
                Color tempColor = tarde.color;
                tempColor.a = tempAlpha;

                tarde.color = tempColor;

                tempAlpha = 0;
                tempColor = dia.color;
                tempColor.a = tempAlpha;

                dia.color = tempColor;

                tempAlpha = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
                tempColor = noche.color;
                tempColor.a = tempAlpha;

                noche.color = tempColor;

                tempAlpha = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
                tempColor = candy.color;
                tempColor.a = tempAlpha;

                candy.color = tempColor;
            }
        }

        // With currentWorld at 3, blends noche out and candy in and slides to a fourth page
        // position.
        if (currentWorld == 3)
        {
			tiempo += Time.deltaTime;
			float tempAlpha = Mathf.Lerp(1,0,curva.Evaluate(tiempo));
			Color tempColor = noche.color;
			tempColor.a = tempAlpha;
			
			noche.color = tempColor;
			
			tempAlpha = 0;
			tempColor = tarde.color;
			tempColor.a = tempAlpha;
			
			tarde.color = tempColor;
			
			tempAlpha = 0;
			tempColor = dia.color;
			tempColor.a = tempAlpha;
			
			dia.color = tempColor;
			
			tempAlpha = Mathf.Lerp(0,1,curva.Evaluate(tiempo));
			tempColor = candy.color;
			tempColor.a = tempAlpha;
			
			candy.color = tempColor;


            listPosition = Mathf.Lerp(listPosition, -Screen.width*3 + arrowWidth, curva.Evaluate(tiempo));


        }
    }
	
	/// <summary>
	/// Immediate-mode GUI, so every button and label is drawn again on each GUI event. A button's
	/// click branch runs when GUI.Button returns true.
	/// </summary>
	void OnGUI () {
		
		// Width and height of the back button, each 15% of the screen.
		Vector2 buttonSize = new Vector2(Screen.width*0.15f,Screen.height*0.15f);
		
		// Bottom-right back button. For example, on a 1000-pixel-wide screen its x is 833.3 -
		// 150/7.9 ≈ 814.
		if(GUI.Button(new Rect(Screen.width/1.2f-buttonSize.x/7.9f,Screen.height*0.8f,buttonSize.x,buttonSize.y)," ",estilo.customStyles[6]))
		{
			audioManager.button_2.Play();
			
			Application.LoadLevel("MainMenu");
		}
		
		// The && short-circuits, so the left arrow is not drawn at all on page 0. Its height is a
		// fixed 100 pixels.
		if(currentWorld > 0 && GUI.Button(new Rect(0,Screen.height/2 -arrowWidth/2,arrowWidth,100)," ",estilo.customStyles[7]))
		{
			lastWorld = currentWorld;
			currentWorld-- ;
			// Restarts the curve so Update plays the new transition from its start.
			tiempo = 0;
		}
		
		// The right arrow is drawn only while another page lies to the right, so currentWorld
		// stays in the range 0..worlds-1 through these buttons.
		if(currentWorld < worlds -1 && GUI.Button(new Rect(Screen.width-arrowWidth ,Screen.height/2 -arrowWidth/2,arrowWidth,100)," ",estilo.customStyles[8]))
		{
			lastWorld = currentWorld;
			currentWorld ++ ;
			tiempo = 0;
		}
		
		// Level button side: the screen width minus both arrow columns, split three ways. For
		// example, (1000 - 200) / 3 ≈ 266.7.
		float buttonWidthM = (Screen.width-(arrowWidth*2))/3;
		
		// Index of the first level-button style. Each level adds 1, so world i uses customStyles
		// 11+5i to 15+5i. For example, world 2 uses 21 to 25.
		int estilo_index = 11;
		
		// Moving this one group by listPosition moves every page together. Each inner group's
		// coordinates are relative to it.
		GUI.BeginGroup(new Rect(listPosition,0,Screen.width*worlds,Screen.height));
		
		// Each page is one screen wide and holds five levels: three on a row ending at mid-height
		// and two on the row starting at mid-height.
		for(int i = 0;i < worlds; i++)
		{
			// level counts 0..4 in step with estilo_index, so both go up together after each slot.
			int level = 0;
			
			GUI.BeginGroup(new Rect(Screen.width*i,0,Screen.width,Screen.height));
			
			// Level 0 of each page is always clickable.
			if(GUI.Button(new Rect(0,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]))
			{
				loadingBackground.SetActive(true);
				
				// Disabling the component stops both Update and OnGUI, so nothing else is drawn or
				// clicked while the scene loads.
				this.enabled = false;	
				
				// Scene names follow "world_<i>_level_<level>", for example "world_1_level_2".
				Application.LoadLevel("world_"+ i + "_level_" + level);
			}
			// PlayerPrefs.GetInt returns 0 for a missing key, so an unplayed level shows "0".
			GUI.Label(new Rect(0,Screen.height*0.44f,buttonWidthM,50),PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation").ToString(),estilo.customStyles[38]);
			
			// Star overlays stack on the button: one style at 3000, another at 6000 and a third at
			// 9000. They are drawn after the button so they appear on top.
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 3000)
				GUI.Label(new Rect(0,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[31]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 6000)
				GUI.Label(new Rect(0,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[32]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 9000)
				GUI.Label(new Rect(0,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[33]);
			
			estilo_index++;
			level++;
			
			// Level 1 unlocks only when level 0 has a saved score of at least 3000. The same rule
			// chains on through level 4.
			if(PlayerPrefs.GetInt("world_"+ i + "_level_0_puntuation") >= 3000)
			{
				if(GUI.Button(new Rect(buttonWidthM,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]))
				{
					loadingBackground.SetActive(true);
					
					this.enabled = false;
					Application.LoadLevel("world_"+ i + "_level_" + level);
				}
				GUI.Label(new Rect(buttonWidthM,Screen.height*0.44f,buttonWidthM,50),PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation").ToString(),estilo.customStyles[38]);
			}
			else
			{
				// When locked, the level art is drawn as a label so it cannot be clicked. A
				// padlock half its size is centered on it, offset by a quarter side; with a side
				// of 266.7, that is 66.7 in and 133.3 across.
				GUI.Label(new Rect(buttonWidthM,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]);
				GUI.Label(new Rect(buttonWidthM+(buttonWidthM*0.25f),Screen.height/2 - buttonWidthM + (buttonWidthM*0.25f),buttonWidthM/2,buttonWidthM/2)," ",estilo.GetStyle("Candado"));
			}
			
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 3000)
				GUI.Label(new Rect(buttonWidthM,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[31]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 6000)
				GUI.Label(new Rect(buttonWidthM,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[32]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 9000)
				GUI.Label(new Rect(buttonWidthM,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[33]);
			
			estilo_index++;
			level++;
			
			// Level 2 is gated on level 1's score.
			if(PlayerPrefs.GetInt("world_"+ i + "_level_1_puntuation") >= 3000)
			{
				if(GUI.Button(new Rect(buttonWidthM*2,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]))
				{
					loadingBackground.SetActive(true);
					
					this.enabled = false;
					
					Application.LoadLevel("world_"+ i + "_level_" + level);
				}
				GUI.Label(new Rect(buttonWidthM*2,Screen.height*0.44f,buttonWidthM,50),PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation").ToString(),estilo.customStyles[38]);
			}
			else
			{
				GUI.Label(new Rect(buttonWidthM*2,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]);
				GUI.Label(new Rect((buttonWidthM*2)+(buttonWidthM*0.25f),Screen.height/2 - buttonWidthM + (buttonWidthM*0.25f),buttonWidthM/2,buttonWidthM/2)," ",estilo.GetStyle("Candado"));
			}
			
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 3000)
				GUI.Label(new Rect(buttonWidthM*2,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[31]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 6000)
				GUI.Label(new Rect(buttonWidthM*2,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[32]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 9000)
				GUI.Label(new Rect(buttonWidthM*2,Screen.height/2 - buttonWidthM,buttonWidthM,buttonWidthM)," ",estilo.customStyles[33]);
			
			estilo_index++;
			level++;
			
			// Level 3 is gated on level 2's score and opens the lower row.
			if(PlayerPrefs.GetInt("world_"+ i + "_level_2_puntuation") >= 3000)
			{
				// The lower row is shifted half a button to the right, so its two buttons sit
				// under the gaps of the upper row.
				if(GUI.Button(new Rect(buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]))
				{
					loadingBackground.SetActive(true);
					
					this.enabled = false;
					
					Application.LoadLevel("world_"+ i + "_level_" + level);
				}
				// Lower-row scores sit at 88% of the screen height, below the buttons.
				GUI.Label(new Rect(buttonWidthM/2,Screen.height*0.88f,buttonWidthM,50),PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation").ToString(),estilo.customStyles[38]);
			}
			else
			{
				GUI.Label(new Rect(buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]);
				GUI.Label(new Rect(buttonWidthM/2+(buttonWidthM*0.25f),Screen.height/2 + (buttonWidthM*0.25f),buttonWidthM/2,buttonWidthM/2)," ",estilo.GetStyle("Candado"));
			}
			
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 3000)
				GUI.Label(new Rect(buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[31]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 6000)
				GUI.Label(new Rect(buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[32]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 9000)
				GUI.Label(new Rect(buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[33]);
			
			estilo_index++;
			level++;
			
			// Level 4 is gated on level 3's score.
			if(PlayerPrefs.GetInt("world_"+ i + "_level_3_puntuation") >= 3000)
			{
				if(GUI.Button(new Rect(buttonWidthM+buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]))
				{
					loadingBackground.SetActive(true);
					
					this.enabled = false;
					
					Application.LoadLevel("world_"+ i + "_level_" + level);
				}
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2,Screen.height*0.88f,buttonWidthM,50),PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation").ToString(),estilo.customStyles[38]);
			}
			else
			{
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[estilo_index]);
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2+(buttonWidthM*0.25f),Screen.height/2 + (buttonWidthM*0.25f),buttonWidthM/2,buttonWidthM/2)," ",estilo.GetStyle("Candado"));
			}
			
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 3000)
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[31]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 6000)
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[32]);
			if(PlayerPrefs.GetInt("world_"+ i + "_level_" + level + "_puntuation") >= 9000)
				GUI.Label(new Rect(buttonWidthM+buttonWidthM/2,Screen.height/2,buttonWidthM,buttonWidthM)," ",estilo.customStyles[33]);
			
			// After five slots, estilo_index has moved on by 5, so the next page starts at the
			// next block of level styles.
			estilo_index++;
			level++;
			
			// Each BeginGroup must be matched by an EndGroup within the same OnGUI pass.
			GUI.EndGroup();
		} 
		
		GUI.EndGroup();
	}
}
