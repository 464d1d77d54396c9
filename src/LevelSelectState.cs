/// <summary>
/// Base for level select child states; Init copies the manager's model and view, and enter and
/// update do nothing.
/// </summary>
public class LevelSelectState : SceneState
{
	protected LevelSelectManager mManager;

	protected LevelSelectModel mModel;

	protected LevelSelectView mView;

	public void Init(LevelSelectManager manager)
	{
		mManager = manager;
		mModel = manager.GetModel();
		mView = manager.GetView();
	}

	public override void OnUpdate()
	{
	}

	public override void OnEnter()
	{
	}
}
