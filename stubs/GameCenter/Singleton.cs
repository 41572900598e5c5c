// Stand-in for GameCenter's Singleton<T>: one shared instance of T, made on first use.
namespace GameCenter.Util
{
    public class Singleton<T> where T : new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = new T();
                return instance;
            }
        }
    }
}
