/*
 * Callback that AnimScene calls once actionDelay has passed after PlayAnim.
 */
namespace Actions
{
    public interface IAnimSceneConfirmable
    {
        void OnAnimSceneAction();
    }
}
