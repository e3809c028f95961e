/*
 * Shows 0 to 3 energy segments by activating the first numBars bar objects and hiding the rest;
 * any other value matches no case and leaves the bars unchanged.
 */
using UnityEngine;

public class UIEnergyBar : MonoBehaviour
{
	public GameObject eBar1;
	public GameObject eBar2;
	public GameObject eBar3;
	
	public void SetEnergyBar(int numBars){

		switch(numBars){
			case 0:
				eBar1.SetActive(false);
				eBar2.SetActive(false);
				eBar3.SetActive(false);
				break;


			case 1:
				eBar1.SetActive(true);
				eBar2.SetActive(false);
				eBar3.SetActive(false);
				break;


			case 2:
				eBar1.SetActive(true);
				eBar2.SetActive(true);
				eBar3.SetActive(false);
				break;


			case 3:
				eBar1.SetActive(true);
				eBar2.SetActive(true);
				eBar3.SetActive(true);
				break;
				
		}


	}
}
