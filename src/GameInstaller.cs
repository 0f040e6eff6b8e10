/*
 * Binds objects into the Zenject container: two persist managers told apart by their ids, the
 * stepmother config, a ButtonManager, and the two controllers assigned on the installer. The
 * managers and the config are static, so every run of InstallBindings binds the same instances,
 * and the states those managers hold carry over.
 */
using Config;
using Controllers;
using Managers;
using Zenject;

public class GameInstaller : MonoInstaller
{
    // These live for the whole run, across scene loads.
    private static readonly IPersistManager globalPersistManager = new PersistManager();
    private static readonly IPersistManager scenePersistManager = new PersistManager();
    private static readonly StepmotherConfig stepmotherConfig = new StepmotherConfig();

    public StepmotherController stepmotherController;
    public AnimationController animationController;

    public override void InstallBindings()
    {
        Container.BindInstance(globalPersistManager).WithId("GlobalPersistManager");
        Container.BindInstance(scenePersistManager).WithId("ScenePersistManager");
        Container.BindInstance(stepmotherController);
        Container.BindInstance(animationController);
        // Unlike the static bindings, a new ButtonManager is created on each call.
        Container.BindInstance(new ButtonManager());
        Container.BindInstance(stepmotherConfig);
    }
}
