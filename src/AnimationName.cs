/// <summary>
/// String constants, each equal to its own identifier and usable as animation names; being const,
/// their values are embedded into calling code at compile time.
/// </summary>
public static class AnimationName
{
    public const string idle = "idle";
    public const string idle_A = "idle_A";
    public const string idle_B = "idle_B";
    public const string run = "run";
    public const string attack = "attack";
    public const string death = "death";
    public const string hit = "hit";
    public const string skill_1 = "skill_1";
    public const string skill_2 = "skill_2";
    public const string skill_3 = "skill_3";
    public const string run_A = "run_A";
    public const string charge = "charge";
    public const string walk = "walk";
    public const string attack_A = "attack_A";
}
