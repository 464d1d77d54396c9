/// <summary>
/// Hit effects and attack reach of a card as a skill effect changes them.
/// </summary>
public class EffectBaseCardInfo
{
	public string attacked_fx;
	public string attacked_crit_fx;
	public string attack_remote_fx;
	public float attack_range;
	public int attack_object;

	/// <summary>
	/// Copies every field of data into this one.
	/// </summary>
	public void CopyFrom(EffectBaseCardInfo data)
	{
		attacked_fx = data.attacked_fx;
		attacked_crit_fx = data.attacked_crit_fx;
		attack_remote_fx = data.attack_remote_fx;
		attack_range = data.attack_range;
		attack_object = data.attack_object;
	}
}
