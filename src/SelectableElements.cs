/// <summary>
/// Nine pickable elements, 0 to 8 as ints, plus none, which casts to 9.
/// </summary>
public enum SelectableElements
{
    element_0,
    element_1,
    element_2,
    element_3,
    element_4,
    element_5,
    element_6,
    element_7,
    element_8,

    none
}
