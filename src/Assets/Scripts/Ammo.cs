/*
 * Keeps a shared static ammo count shown in the attached GUI text, and refills it to ammoTotal a
 * set time after AmmoCharge is called.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public	class Ammo : MonoBehaviour {
	public	Int32	ammoTotal	=	0;
	public	static	Int32	ammo	=	0;
	public	Int32	ammoChargeTime	=	5;
	private	Int32	ammoCharge;
	
	public	virtual	void Start() {
ammo = ammoTotal;
}
	
	public	virtual	void Update() {
		guiText.text = Convert.ToString(ammo);
// Example: AmmoCharge at Time.time 12.7 stores 12, so with ammoChargeTime 5 the refill happens on
// the first frame after time 17.
if (ammoCharge > 0 && ! (Time.time - ammoCharge <= ammoChargeTime)) {
			ammo = ammoTotal;
			ammoCharge = 0;
		}
}
	
	public	virtual	void AmmoCharge() {
ammoCharge = ((int)(Math.Floor(Time.time)));}
}
