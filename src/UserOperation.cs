/// <summary>
/// Holds the user's latest tactics, formation and shoot settings in static fields for other code to
/// read. Tactics and Formation are plain data structs, and Formation's ToString prints only its id.
/// Each Save method stores the value first and then sets its volatile flag. A reader that sees the
/// flag true and then reads the value therefore gets that value or a newer one; nothing here clears
/// a flag. Formation.position is an array, so the stored copy shares that array with the caller.
/// </summary>
public struct Tactics
{
    public int attackEmphasis;
    public int competitionMentality;

    public int passTatic;
    public int defenseStrategy;
    public int defenseAggression;

    public override string ToString()
    {
        return string.Format("Tactics, attackEmphasis: {0}, competitionMentality: {1}, passTatic: {2}, defenseStrategy: {3}, defenseAggression:{4}", attackEmphasis, competitionMentality, passTatic, defenseStrategy, defenseAggression);
    }
}

public struct Formation
{
    public int formationId;
    public int[] position;
    public int leftCornerKicker;
    public int rightCornerKicker;
    public int penaltyKicker;
    public int directFreeKicker;

    public override string ToString()
    {
        return string.Format("Formation, id: {0}", formationId);
    }
}

public static class UserOperation
{
    public static Tactics tactics;
    public static Formation formation;
    public static ShootOperationArgs shootArgs;

    public static volatile bool isTacticsChanged = false;
    public static volatile bool isFormationChanged = false;
    public static volatile bool isShootArgsChanged = false;

    public static void SaveUserTactics(Tactics tactics)
    {
        UserOperation.tactics = tactics;
        UserOperation.isTacticsChanged = true;
    }

    public static void SaveUserFormation(Formation formation)
    {
        UserOperation.formation = formation;
        UserOperation.isFormationChanged = true;
    }

    public static void SaveShootOperation(ShootOperationArgs shootArgs)
    {
        UserOperation.shootArgs = shootArgs;
        UserOperation.isShootArgsChanged = true;
    }
}
