public class GuildManager { }
