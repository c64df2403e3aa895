namespace AbCommons.Models
{
    /// <summary>
    /// Who the running program is: its name (also the name of its data folder), the year of its
    /// edition (0 when it carries none) and the channel it was sold through.
    /// </summary>
    public class AppInformation
    {
        public string AppName { get; set; }

        public int Year { get; set; }

        public Purpose Purpose { get; set; }
    }
}
