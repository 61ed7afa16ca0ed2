// Stand-in for the Time of Day sky package, not the package itself: plain holders of the hour and the
// weather that gameplayControl sets; nothing is rendered.
using UnityEngine;

public enum TOD_WeatherType { Clear, Storm, Custom }

public enum TOD_CloudType { None, Scattered }

public class TOD_CycleParameters {
	public float Hour;
}

public class TOD_Sky : MonoBehaviour {
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
}

public class TOD_Weather : MonoBehaviour {
	public TOD_WeatherType Weather;
	public TOD_CloudType Clouds;
}
