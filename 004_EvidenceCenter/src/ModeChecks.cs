/// <summary>
/// Extension reporting whether a PathKind is Kind5 or Kind6; every other value gives false.
/// </summary>
public static class ModeChecks
    {
    public static bool IsFirstMode(this PathKind kind)
        {
        bool result;
        if (kind == PathKind.Kind5) 
			{
            result = true;
			} 
		else
			{
            result = (kind == PathKind.Kind6);
			}
        return result;
        }
    }
