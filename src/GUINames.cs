// LEVELS stays first: PlayerPrefs.GetInt gives 0, LEVELS, for a key never stored.
public enum GUINames {LEVELS, MISSION_FAILED_MESSAGE, MISSON_ACCOMPLISHED_MESSAGE, AMMOASKFORM}
