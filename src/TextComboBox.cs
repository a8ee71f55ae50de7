namespace mm
{
    /// <summary>
    /// A combo box that draws its own text items, one line each, in the box's font and the
    /// colours of the item's state: an ImageComboBox without images.
    /// </summary>
    internal class TextComboBox : ImageComboBox
    {
    }
}
