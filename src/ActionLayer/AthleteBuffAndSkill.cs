namespace ActionLayer
{
  /// <summary>
  /// 球员buff，每一帧记录一个buff（防止教练技能恐怖分子，一瞬间加大量buff。理论上不会失败）
  /// </summary>
  public struct AthleteBuff
  {
    /// <summary>
    /// One buff per frame, so a burst of buffs is spread over frames rather than lost.
    /// </summary>
    public int BuffId;
    public float Time;
    public int AthleteId;
    public int OnfieldId;
    public float Value;//buff的值
    public int State;//buff的状态
    public string SkillId;//技能Id
    /// <summary>
    /// Kept apart from SkillId to name the skill that marked this player.
    /// </summary>
    public string MarkedSkillId;//被盯技能Id
  }

  /// <summary>
  /// 主要用来记录主动技能。（被动技能应该是显示在教练头顶的只有文字显示）
  /// </summary>
  public struct AthleteSkill
  {
    public float Time;      //这一帧时间
    public int OnfieldId;  //使用者球场位置ID
    public string SkillId; //技能ID
    public int TargetOnfieldId; //目标球场位置ID
    /// <summary>
    /// Unused slots; readers should not give them meaning.
    /// </summary>
    public int Reserved1; //保留
    public int Reserved2; //保留
  }
}
