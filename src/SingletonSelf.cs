/// <summary>
/// Lazily creates one shared T on the first GetSingleton call, then reuses it.
/// </summary>
public class SingletonSelf<T> where T : new()
{

    public static T GetSingleton()
    {
        if (m_t == null)
        {
            m_t=new T();
        }
        return m_t;
    }


    public SingletonSelf() { }
    static T m_t = default(T);
}
