public class ServantSkillPanel { }
