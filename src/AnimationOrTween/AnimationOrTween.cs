namespace AnimationOrTween
{
// Direction that the tween should play (or not play) in
public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }

// State of the tween upon activation when it finishes playing
public enum DisableCondition
{
/// <summary>
/// The values match Direction, so a sign check can compare the two.
/// </summary>
DisableAfterReverse = -1,
DoNotDisable = 0,
DisableAfterForward = 1,
}

// When the tween is enabled, what animation behavior will be used
public enum EnableCondition
{
DoNothing,
EnableThenPlay,
IgnoreDisabledState,
}
}
