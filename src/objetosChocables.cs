/*
 * Scores trigger entries by objects tagged jugador. Each scoring entry adds 7 to
 * GUIsimulator.puntos and sets static flags on sonidos. The soy flags then add type-specific
 * points and spawn effect prefabs.
 */
using UnityEngine;

public class objetosChocables : MonoBehaviour {
public bool soyAuto;
public bool soyObjetoComun;
public bool soyCosoBomberos;
public int cantidadGolpes;
public bool soyHombre;
public GameObject explosion;
public GameObject	agua;
public GameObject fuego;
public GameObject sangre;
public bool soyMujer;
	// Use this for initialization
	void Start () {
	cantidadGolpes=0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




void OnTriggerEnter(Collider collisionInfo) {
	 if(collisionInfo.gameObject.tag=="jugador"){
	// cantidadGolpes starts at 0, so an object scores on at most two entries; a soyAuto hit gives
	// 7 + 46 = 53 each time. The soy flags are independent, so several can apply to one object.
	if(cantidadGolpes<=1){ 
	cantidadGolpes++;
	GUIsimulator.puntos+=7;
	sonidos.golpeoAlgo=true;
	
	
	if(soyAuto){
	sonidos.explosion=true;
	GUIsimulator.puntos+=46;
	
	Instantiate(explosion, transform.position,transform.rotation);
	Instantiate(fuego, transform.position,transform.rotation);
	}	
	if(soyHombre){
	sonidos.huboGritoHombre=true;
	GUIsimulator.puntos+=35;
	// Removal is delayed one second, so the blood effect spawns first, and a second entry within
	// that second can still score.
	Destroy(gameObject,1);
	Instantiate(sangre, transform.position,transform.rotation);
	}
	
	
	if(soyMujer){
	sonidos.huboGritoMujer=true;
	GUIsimulator.puntos+=35;
	Destroy(gameObject,1);
	Instantiate(sangre, transform.position,transform.rotation);
	}
	
	if(soyCosoBomberos){
	sonidos.explosion=true;
	GUIsimulator.puntos+=20;
	Instantiate(agua, transform.position,transform.rotation);
	
	}
}

	}
	}
}
