/*
 * Kinds of change, numbered from one: Add, Update and Delete.
 */
namespace GTA.Postpaid.Mobile
{
    public enum TypeOfChange
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }
}
