namespace Aufgaben.Data
{
    /// <summary>
    /// A web address or file path attached to a task, shown under its title.
    /// </summary>
    public class Link
    {
        public string Title { get; set; }
        public string URI { get; set; }

        public Link()
        {
        }

        public Link(string title, string uri)
        {
            Title = title;
            URI = uri;
        }

        public Link Copy()
        {
            return new Link(Title, URI);
        }
    }
}
