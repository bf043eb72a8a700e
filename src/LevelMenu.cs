/*
 * Runs the level-select screen from two Unity callbacks that share currentWorld, lastWorld and
 * tiempo. OnGUI draws the back button, the two arrows and a strip of four screen-wide pages, each
 * with five level buttons. An arrow click stores the old world, steps currentWorld by one and
 * zeroes tiempo. Update then picks the branch for that world pair and uses the curve's value at
 * tiempo for two things: sliding listPosition toward the new page, and fading the new world's
 * background in while the old one fades out. A level button disables the component and loads that
 * level's scene.
 */
using UnityEngine;

/// <summary>
/// Drives the level-select screen: arrows move between four worlds, Update slides the list and
/// cross-fades the backgrounds, and OnGUI draws each world's five level buttons with saved scores
/// and stars.
/// </summary>
public class LevelMenu : MonoBehaviour {

	/// <summary>
	/// X offset of the outer GUI group. Page i sits at i * Screen.width inside it, so a value of -i
	/// * Screen.width + arrowWidth shows page i just right of the left arrow.
	/// </summary>
	public float listPosition;
	
	public int currentWorld;
	/// <summary>
	/// World shown before the last arrow click. Together with currentWorld it selects which
	/// background pair Update cross-fades.
	/// </summary>
	public int lastWorld;
	/// <summary>
	/// Sets three things: the right arrow's limit, the outer group's width and the page loop count.
	/// </summary>
	private int worlds = 4;
	

	/// <summary>
	/// Backgrounds of worlds 0, 1, 2 and 3 in that order, as Update fades them; only their alpha is
	/// changed.
	/// </summary>
	public GUITexture dia,tarde,noche,candy;
	
	public GUISkin estilo;
	
	/// <summary>
	/// Maps seconds since the last world change to progress. Lerp clamps that progress to 0..1, so
	/// the curve's end value decides when fades and slides finish.
	/// </summary>
	public AnimationCurve curva;
	
	/// <summary>
	/// Fixed once, from the screen width at creation: 100 pixels at width 1000. Both arrows,
	/// buttonSpacing and every slide target use it.
	/// </summary>
	float arrowWidth = Screen.width * 0.1f;
	
	/// <summary>
	/// Seconds since the last arrow click. OnGUI zeroes it, and Update advances it only inside the
	/// branch for the current transition.
	/// </summary>
	float tiempo;
	
	GameObject music;
	
	MainMenu mainMenu;
	
	public GameObject loadingBackground;
	
	AudioManager audioManager;
	
	void Start () {
	
	audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>(); // asigno la variable que lee el archivo AudioManager.
		
		currentWorld = 0;
		listPosition = arrowWidth;
		mainMenu = GetComponent<MainMenu>();
		
		loadingBackground.SetActive(false);
		
		
		}
	
	
	/// <summary>
	/// Each frame runs only the branch for the (currentWorld, lastWorld) pair. Arrows move one step
	/// at a time, so these branches cover every reachable pair. Each branch sets its two fading
	/// alphas to v and 1 - v from the same clamped curve value v, so they sum to 1, and forces the
	/// other two backgrounds to 0.
	/// </summary>
	void Update () {
		
	
		if(currentWorld == 0){
			// Only this branch has an end check: it goes idle once the day background is fully
			// opaque. Only world 1 can lead here, so only tarde fades out.
			if(dia.color.a != 1){
				// Advances by the frame's time, so the fade speed follows real time and not the
				// frame rate.
				tiempo += Time.deltaTime;

			var	a = Mathf.Lerp(0, 1, curva.Evaluate(tiempo)); // EL LERP INTERPOLA ENTRE 2 POSICIONES, CREYENDO NON NUEVOS VALORES ESTILO ANIMACIONES QUE VAN DE LA A.
			var colora = dia.color;
							
				colora.a = a;
				dia.color = colora;
			
			var	b = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
			var colorb = tarde.color;
							
				colorb.a = b;
				tarde.color = colorb;
			
			var	c = 0;
			var colorc = noche.color;
							
				colorc.a = c;
				noche.color = colorc;
			
			var	d = 0;
			var colord = candy.color;
							
				colord.a = d;
				candy.color = colord;
		
		
		
		
		
				// Moves a fraction of the remaining distance each frame and lands exactly on
				// arrowWidth once the curve reaches 1. It sits inside the alpha check, so the
				// slide stops when the fade does.
				listPosition = Mathf.Lerp(listPosition,arrowWidth, curva.Evaluate(tiempo));
			}
		}
		
		if(currentWorld == 1 && lastWorld == 0){
			
			// Uses tiempo before this frame's increment. The target at width 1000 is -900, which
			// puts page 1 beside the left arrow.
			listPosition = Mathf.Lerp(listPosition, -Screen.width + arrowWidth, curva.Evaluate(tiempo));
			
			if(lastWorld == 0){
			
			tiempo += Time.deltaTime;

			
				var	a = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
				var color1 = tarde.color;
				
				color1.a=a;
				tarde.color = color1;
				
				var	b = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
				var color2 = dia.color;
				
				color2.a=b;
				dia.color = color2;
				
				var	c = 0;
				var color3 = noche.color;
				
				color3.a=c;
				noche.color = color3;
				
				var	d = 0;
				var color4 = candy.color;
				
				color4.a=d;
				candy.color = color4;
			}
		}
		
		// Arrived from world 2: tarde fades in and noche fades out.
		if(currentWorld == 1 && lastWorld == 2){
			listPosition = Mathf.Lerp(listPosition, -Screen.width + arrowWidth, curva.Evaluate(tiempo));
			if(lastWorld == 2){
			tiempo += Time.deltaTime;

			
				var	a = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
				var color1 = tarde.color;
				
				color1.a=a;
				tarde.color = color1;
				
				var	b = 0;
				var color2 = dia.color;
				
				color2.a=b;
				dia.color = color2;
				
				var	c = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
				var color3 = noche.color;
				
				color3.a=c;
				noche.color = color3;
				
				var	d = 0;
				var color4 = candy.color;
				
				color4.a=d;
				candy.color = color4;
			
			}
		}
		
		
		if(currentWorld == 2 && lastWorld == 1){
			// Target is -2 * Screen.width + arrowWidth, which is -1900 at width 1000.
			listPosition = Mathf.Lerp(listPosition, -Screen.width * 2 + arrowWidth, curva.Evaluate(tiempo));
			if(lastWorld == 1){
			tiempo += Time.deltaTime;

			
				var	a = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
				var color1 = tarde.color;
				
				color1.a=a;
				tarde.color = color1;
				
				var	b = 0;
				var color2 = dia.color;
				
				color2.a=b;
				dia.color = color2;
				
				var	c = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
				var color3 = noche.color;
				
				color3.a=c;
				noche.color = color3;
				
				var	d = 0;
				var color4 = candy.color;
				
				color4.a=d;
				candy.color = color4;
			}
		}
		// Arrived back from world 3: noche fades in and candy fades out.
		if(currentWorld == 2 && lastWorld == 3){
			listPosition = Mathf.Lerp(listPosition, -Screen.width * 2 + arrowWidth, curva.Evaluate(tiempo));
			if(lastWorld == 3){
			tiempo += Time.deltaTime;

			
				var	a = 0;
				var color1 = tarde.color;
				
				color1.a=a;
				tarde.color = color1;
				
				var	b = 0;
				var color2 = dia.color;
				
				color2.a=b;
				dia.color = color2;
				
				var	c = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
				var color3 = noche.color;
				
				color3.a=c;
				noche.color = color3;
				
				var	d = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
				var color4 = candy.color;
				
				color4.a=d;
				candy.color = color4;
			}
		}
		
		
		// World 3 can only be reached from world 2, so no lastWorld test is made. Here the slide
		// is computed after tiempo advances.
		if(currentWorld == 3){
			
			tiempo += Time.deltaTime;

			
				var	a = Mathf.Lerp(1, 0, curva.Evaluate(tiempo));
				var color1 = noche.color;
				
				color1.a=a;
				noche.color = color1;
				
				var	b = 0;
				var color2 = tarde.color;
				
				color2.a=b;
				tarde.color = color2;
				
				var	c = 0;
				var color3 = dia.color;
				
				color3.a=c;
				dia.color = color3;
				
				var	d = Mathf.Lerp(0, 1, curva.Evaluate(tiempo));
				var color4 = candy.color;
				
				color4.a=d;
				candy.color = color4;
			
		listPosition = Mathf.Lerp(listPosition, -Screen.width * 3 + arrowWidth, curva.Evaluate(tiempo));
		}
	}
	
	void OnGUI () {
		
		
		var buttonSize = new Vector2(Screen.width *0.15f,Screen.height *0.15f);
		// On a 1000 x 600 screen the button is 150 x 90, placed at x = 833.3 - 19.0 ≈ 814 and y =
		// 480.
		if(GUI.Button (new Rect (Screen.width/1.2f - buttonSize.x/(7.9f), Screen.height * 0.8f, buttonSize.x ,buttonSize.y),"",estilo.customStyles[6] )){
			audioManager.button_2.Play ();
			Application.LoadLevel("MainMenu");
		}
		
		
		
		// The && short-circuits, so the arrow is neither drawn nor clickable on world 0. Zeroing
		// tiempo restarts the curve for the branch Update now selects.
		if(currentWorld>0 && GUI.Button (new Rect (0, Screen.height/2 - arrowWidth / 2, arrowWidth, 100),"", estilo.customStyles[7])){
			
			lastWorld = currentWorld;
			currentWorld -= 1;
			tiempo = 0;
		}
		// Bounded by worlds - 1, so currentWorld never passes 3.
		if(currentWorld<worlds-1 && GUI.Button (new Rect (Screen.width - arrowWidth, Screen.height/2 - arrowWidth / 2, arrowWidth, 100),"", estilo.customStyles[8])){
			
			lastWorld = currentWorld;
			currentWorld += 1;
			tiempo = 0;
		}
		
		// Three squares fill the width between the arrows: (1000 - 200) / 3 ≈ 266.7 at width 1000.
		// This value is each level button's side.
		var buttonSpacing = (Screen.width- (arrowWidth*2))/3;
		
		// Not reset per world: world i uses styles 11+5i to 15+5i, so world 3 uses 26 to 30.
		var estilo_index = 11; // index del estilo que inicia los niveles.
		
		
		
		
		// Moving this outer group scrolls every page at once. Each inner group offsets its page by
		// i * Screen.width and clips it to one screen.
		GUI.BeginGroup(new Rect(listPosition, 0, Screen.width * worlds, Screen.height));
		for(int i = 0; i < worlds ; i ++){
		
			// Reset for each world and stepped after each button, so the five buttons load levels
			// 0 to 4 of world i and read the matching score keys.
			var levels_1 = 0; // numero que inicia los niveles que hay en el mundo actual.
			GUI.BeginGroup(new Rect(Screen.width * i, 0, Screen.width, Screen.height));
			
			// Level 0 is always clickable. Disabling the component stops further Update and OnGUI
			// calls on this menu while the scene loads.
			if (GUI.Button (new Rect (0, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index])){ //si se toca el boton, inicia el nivel correspondiente.
				loadingBackground.SetActive(true);
				enabled = false;
				Application.LoadLevel ("world_" + i+ "_level_" + levels_1);
			}
			
			// PlayerPrefs.GetInt returns 0 for a key that was never saved, so unplayed levels show
			// 0.
			GUI.Label (new Rect (0,Screen.height*0.44f, buttonSpacing,50), PlayerPrefs.GetInt ("world_"+i+"_level_"+levels_1+"_puntuation").ToString ()  , estilo.customStyles[38]);
			
			// Stars stack on the button rect: a score of 6500 draws styles 31 and 32 but not 33.
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 3000){//si la puntuacion es mayor o igual a 3000 , se muestra una estrella en el nivel correspondiente.
				GUI.Label(new Rect (0, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[31]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 6000){
				GUI.Label(new Rect (0, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[32]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 9000){
				GUI.Label(new Rect (0, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[33]);
			}
			
			estilo_index ++;
			levels_1 ++;
			
			
			// A level opens only when the previous level of the same world scored 3000 or more;
			// the literal index here equals levels_1 - 1.
			if(PlayerPrefs.GetInt("world_"+i+"_level_0_puntuation")>= 3000){ // si se cumple esta condicion , seleccionable,sino es bloqueado.
			
			if (GUI.Button (new Rect (buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]))
				{
				loadingBackground.SetActive(true);
				enabled = false;
				Application.LoadLevel ("world_" + i +"_level_" + levels_1);
				}
				GUI.Label (new Rect (buttonSpacing, Screen.height*0.44f, buttonSpacing,50), PlayerPrefs.GetInt ("world_"+i+"_level_"+levels_1+"_puntuation").ToString () , estilo.customStyles[38]);
			} else { //BLOQUEADO
			// The locked button is drawn as a label with the lock style over it, so it takes no
			// click and shows no score. The star checks below still run.
			GUI.Label(new Rect (buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]);
			GUI.Label(new Rect(buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.GetStyle("Candado"));
			}
			
			
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 3000){
				GUI.Label(new Rect (buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[31]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 6000){
				GUI.Label(new Rect (buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[32]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 9000){
				GUI.Label(new Rect (buttonSpacing, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[33]);
			}
			
			estilo_index ++;
			levels_1 ++;
			
	///////////////////// NIVEL 2 //////////////////////		
			
			
			
			if(PlayerPrefs.GetInt("world_"+i+"_level_1_puntuation")>= 3000){
			
			if (GUI.Button (new Rect (buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]))
			{
			loadingBackground.SetActive(true);
			enabled = false;
			Application.LoadLevel ("world_" + i +"_level_" + levels_1);
			}
			GUI.Label (new Rect (buttonSpacing*2, Screen.height*0.44f, buttonSpacing,50), PlayerPrefs.GetInt ("world_"+i+"_level_"+levels_1+"_puntuation").ToString () , estilo.customStyles[38]);
			} else {
			GUI.Label(new Rect (buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]);
			GUI.Label(new Rect(buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.GetStyle("Candado"));
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 3000){
				GUI.Label(new Rect (buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[31]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 6000){
				GUI.Label(new Rect (buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[32]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 9000){
				GUI.Label(new Rect (buttonSpacing*2, Screen.height / 2 - buttonSpacing, buttonSpacing, buttonSpacing),"",estilo.customStyles[33]);
			}
			
			estilo_index ++;
			levels_1 ++;
			
			
			if(PlayerPrefs.GetInt("world_"+i+"_level_2_puntuation")>= 3000){
			
			// The second row holds two buttons at half screen height, shifted by half a spacing (x
			// = 133 and 400 at width 1000). Their score labels sit at 88% of the height.
			if (GUI.Button (new Rect (buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]))
			{
			loadingBackground.SetActive(true);
			enabled = false;
			Application.LoadLevel ("world_" + i +"_level_" + levels_1);
			}
			GUI.Label (new Rect (buttonSpacing/2, Screen.height * 0.88f, buttonSpacing,50), PlayerPrefs.GetInt ("world_"+i+"_level_"+levels_1+"_puntuation").ToString () , estilo.customStyles[38]);
			} else {
			GUI.Label(new Rect (buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]);
			GUI.Label(new Rect(buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.GetStyle("Candado"));
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 3000){
				GUI.Label(new Rect (buttonSpacing/2, Screen.height / 2 , buttonSpacing, buttonSpacing),"",estilo.customStyles[31]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 6000){
				GUI.Label(new Rect (buttonSpacing/2, Screen.height / 2 , buttonSpacing, buttonSpacing),"",estilo.customStyles[32]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 9000){
				GUI.Label(new Rect (buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[33]);
			}
			
			estilo_index ++;
			levels_1 ++;		
			
			
			
			// The last level, index 4, opens on level 3's score.
			if(PlayerPrefs.GetInt("world_"+i+"_level_3_puntuation")>= 3000){
			
			if (GUI.Button (new Rect (buttonSpacing + buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]))
			{
			loadingBackground.SetActive(true);
			enabled = false;
			Application.LoadLevel ("world_" + i + "_level_" + levels_1);
			}
			GUI.Label (new Rect (buttonSpacing + buttonSpacing/2, Screen.height * 0.88f, buttonSpacing,50), PlayerPrefs.GetInt ("world_"+i+"_level_"+levels_1+"_puntuation").ToString () , estilo.customStyles[38]);
			} else {
			GUI.Label(new Rect (buttonSpacing + buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[estilo_index]);
			GUI.Label(new Rect(buttonSpacing + buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.GetStyle("Candado"));
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 3000){
				GUI.Label(new Rect (buttonSpacing + buttonSpacing/2, Screen.height / 2 , buttonSpacing, buttonSpacing),"",estilo.customStyles[31]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 6000){
				GUI.Label(new Rect (buttonSpacing + buttonSpacing/2, Screen.height / 2 , buttonSpacing, buttonSpacing),"",estilo.customStyles[32]);
			}
			if(PlayerPrefs.GetInt("world_"+i+"_level_"+levels_1+"_puntuation") >= 9000){
				GUI.Label(new Rect (buttonSpacing + buttonSpacing/2, Screen.height / 2, buttonSpacing, buttonSpacing),"",estilo.customStyles[33]);
			}
			
			// Leaves estilo_index at the next world's first style; levels_1 ends at 5 and is reset
			// on the next pass.
			estilo_index ++;
			levels_1 ++;
			
			
			
			
		// Closes this world's page group; the outer group closes after the loop, and each
		// BeginGroup needs its matching EndGroup.
		GUI.EndGroup();
		}
		GUI.EndGroup();
	}
}
