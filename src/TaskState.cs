/*
 * Task progress states, from zero cannot-get through four already-completed.
 */
namespace CommonEnum
{
    public enum TaskState
    {
        TaskCannotGet = 0,
        TaskCanGet = 1,
        TaskGoing = 2,
        TaskCanComplete = 3,
        TaskYetComplete = 4
    }
}
