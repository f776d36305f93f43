/*
 * Tracks a kill goal for one monster species: a three-field config gives the species id and
 * required count, the species name comes from MonsterHelp for display, and reported kills
 * overwrite the count and latch completion until Reset clears it.
 */
using SingleInstance;

public class KillMonster : TaskTarget
{
    private string m_speciesName = string.Empty;

    private int m_species;
    private int m_alreadyCompleteNumber;
    private int m_completeNumber;

    public KillMonster(string[] s)
        : base(s)
    {
        m_alreadyCompleteNumber = 0;

        if (s.Length == 3)
        {
            int.TryParse(s[1], out m_species);
            int.TryParse(s[2], out m_completeNumber);
        }

        // Runs even when nothing was parsed, then looking up species 0.
        m_speciesName = MonsterHelp.MonsterSpeciesName(m_species);
    }

    public int species
    {
        get { return m_species; }
    }

    public override void ProgressUpdate(int progress)
    {
        if (!m_isComplete)
        {
            m_alreadyCompleteNumber = progress;

            // With a goal of 10, reporting 10 completes it; later reports change nothing until
            // Reset.
            if (m_alreadyCompleteNumber >= m_completeNumber)
            {
                m_isComplete = true;
            }
        }
    }

    /// <summary>
    /// Clears the count and the completion flag.
    /// </summary>
    public override void Reset()
    {
        m_alreadyCompleteNumber = 0;
        m_isComplete = false;
    }

    public override void ImplementTaskTarget(Task task)
    {
    }

    public override string Target()
    {
        return m_speciesName;
    }

    public override int Count()
    {
        return m_completeNumber;
    }

    public override int Number()
    {
        return m_alreadyCompleteNumber;
    }
}
