public class SkillPanel { }
