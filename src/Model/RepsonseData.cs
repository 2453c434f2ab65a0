namespace Beeper.Model
{
    /// <summary>
    /// The envelope of every server answer.
    /// </summary>
    public class RepsonseData<T>
    {
        public T Content { get; set; }
    }
}
