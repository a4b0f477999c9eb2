/*
 * Declares a callback reporting a field index and its text, plus enums and a bool-returning
 * callback for moving focus between fields.
 */
namespace Framework.UIComponent
{
    public delegate void FieldChangedHandler(object sender, int fieldIndex, string text);

    enum SelectionType
    {
        None = 0,
        All = 1,
        Delete = 2,
    }

    enum FocusChangedDirection
    {
        Previous = 0,
        Next = 1
    }

    delegate bool FocusChangedHandler(object sender, FocusChangedDirection direction, SelectionType selectionType);
}
