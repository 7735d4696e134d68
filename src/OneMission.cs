using System;
using UnityEngine;

//definition d'une mission
public class OneMission {
	
	public int Id =1;
	/// <summary>
	/// Code shown here checks Type 7 and Type 9.
	/// </summary>
	public int Type = 0;
	
	/*	Mission 0 =  FF
 	*  Mission 1 =SP coffre
 	* Mission 2 = SP virus 
 	* Mission 3 = SP sablier 
  	* Mission 4 = SP tir cible 
	* Mission 5 = Gab
 	* Mission 6 = UM
 	* Mission 7 = SB2
 	* Mission 8 = SB10
 	* Mission 9 = 1080!!  
 */
	
	public string strType=string.Empty;//le nom friendly du type de mission
	public string strDesc1=string.Empty; //le descriptif
	public string strDesc2=string.Empty; //le descriptif
	public string strDesc3=string.Empty; //le descriptif
	public float star3; //objectif pour 3 etoiles
	public float star2; //objectif pour 2 etoiles
	/// <summary>
	/// TypeSB 0 also starts the Tuto demo in MonHeli.
	/// </summary>
	public int TypeSB=2; //pour le sable encelade 0-tuto demo, 2-stat normale, 3- race
	public string Scene="FreeFlight"; //le nom de la scene associé
	public bool showExt = true;
	
	//IntroCam
	public float DistanceCam = 7.8f;
	/// <summary>
	/// Units the final intro shot's look point is lowered. A nonzero value also changes the
	/// caption's placement argument.
	/// </summary>
	public int TargetCam;
	public int modeCam;
	public float opt1;
	public float opt2;
	public float opt3;
	/// <summary>
	/// Degrees the final intro camera sits above the horizontal.
	/// </summary>
	public int AngleCam = 13;
	/// <summary>
	/// When true, a takeoff clip plays after the intro before the rotor loop.
	/// </summary>
	public bool takeOff = true;
	//les deux points de départ et d'arrivée
	public Vector3 initCam = new Vector3(0,100,0);
	
	//gestion des etoiles du menu
	public string starmsg=string.Empty;
    public string starunite=string.Empty;
    public string starsigne="<=";
	
	//le texte d'apitch
	public string line1 =string.Empty;
	public string line2 =string.Empty;
	
	//le texte de l'intro qui s'affiche en bas
	public string introCam1 = string.Empty;
	public string introCam2 = string.Empty;
	public string introCam3 = string.Empty;
	
	
}
