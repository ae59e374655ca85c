namespace TaskLogger
{
    /// <summary>
    /// A combo box item for a row: it shows the row's name and keeps its Id. It equals a string
    /// that is its name, so Items.IndexOf(typed text) finds the item for a typed name.
    /// </summary>
    public class ListItem
    {
        readonly string name;

        public ListItem(string name, int id)
        {
            this.name = name;
            Id = id;
        }

        public int Id { get; private set; }

        public override string ToString()
        {
            return name;
        }

        public override bool Equals(object obj)
        {
            string text = obj as string;
            if (text != null)
            {
                return text == name;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }
    }
}
