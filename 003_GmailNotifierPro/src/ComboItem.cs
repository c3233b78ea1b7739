// One entry of a ComboBinder: the text or image shown and the value it stands for.
using System.Drawing;

namespace GmailNotifierPro
{
    public class ComboItem<T>
    {
        public ComboItem(string description, T value)
        {
            Description = description;
            Value = value;
        }

        public ComboItem(Image image, T value)
        {
            Image = image;
            Value = value;
        }

        public string Description { get; private set; }
        public Image Image { get; private set; }
        public T Value { get; private set; }
    }
}
