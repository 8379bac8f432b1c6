namespace VisualInsight
{
    public class User
    {
        /// <summary>
        /// Defaults to 0 when a User is created without setting it.
        /// </summary>
        public int userid;
    }
}
