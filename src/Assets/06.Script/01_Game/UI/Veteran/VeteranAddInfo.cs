/*
 * Holds up to four subject and value text pairs, a weather sprite name, and elite, veteran and
 * weather flags; the constructor empties every string.
 */
using UnityEngine;

public class VeteranBenefitInfo {
	public string[] subjects = new string[4];
	public string[] strValue = new string[4];
	public string weatherSprName = string.Empty;
	public bool isElite = false;
	public bool isVeteran = false;
	public bool isWeather = false;

	public VeteranBenefitInfo() {
		for(int i = 0; i < subjects.Length; i++) {
			subjects[i] = string.Empty;
			strValue[i] = string.Empty;
		}
		weatherSprName = string.Empty;
		isElite = false;
		isVeteran = false;
		isWeather = false;
	}
}
