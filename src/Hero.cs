using Generic.Events;

/// <summary>
/// Holds no state; Initialize does nothing.
/// </summary>
public class Hero : EventDispatcher, IInitialize
{
    private static Hero instance;

	public Hero()
	{
	}

	public static Hero Instance {
		get { 
			if(instance == null) {
				instance = new Hero();
			}
			return instance; 
		}
	}

	public override void Initialize()
	{
	}
}
