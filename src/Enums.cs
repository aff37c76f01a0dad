/// <summary>
/// Boost, theme, animal and bird kinds; None sits at 0 in each enum that has it, which IsSpecific
/// tests.
/// </summary>
public enum BoostType { None, Bomb, Fireball, ExtraMoves, AimLine }

public enum EnemyTheme { None, Dragon }

public enum Animals { None, Fox, Owl }

public enum RescueBirdTheme { None, FlyAway_Bird_Pink, FlyAway_Bird_Green, FlyAway_Bird_Purple }

public enum ReasonLabel { BonusLevelBuy }
