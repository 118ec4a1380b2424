/// <summary>
/// Spravy zobrazene pocas hry; IngameInterfaceMessageManager vyberie podla nich texturu.
/// </summary>
public enum Messagetype {
	ENEMY_DOWN,
	EAGLE_DEAD,
	FAST_AND_FURIOUS,
	FIRE_IN_THE_HOLE,
	GOLEM,
	GYROS_FLYING,
	IMMORTALITY,
	SHARPSHOOTER,
	STAY_MY_BABY,
	SUICIDE,
	YOU_FAILED,
	LEVEL_COMPLETE,
	BOMB_DEFUSE,
	BOX_IN_AIR
}
