/// <summary>
/// The hero whose skill the player is aiming on screen (m_targetPlayer); while it is set the other
/// units hold their skills (BattlePlayer.CallSkill).
/// </summary>
public class CameraStateShowSkill : CameraState
{
    public BattlePlayer m_targetPlayer;

    public CameraStateShowSkill(BattleCamera camera) : base(camera)
    {
    }
}
