/*
 * Stand-in for the games-services plug-in's multiplayer types, which the first commit's delegates
 * name and nothing here uses.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}
