namespace Renrebex.Logic
{
    /// <summary>
    /// The one instance of each manager: whoever creates a manager registers it here.
    /// </summary>
    public static class Manager<T> where T : class
    {
        public static T Instance { get; set; }
    }
}
