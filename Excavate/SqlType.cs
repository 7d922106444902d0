/// <summary>
/// Names four kinds of SQL statement: update, insert, delete, select.
/// </summary>
public enum SqlType
{
    Update,
    Insert,
    Delete,
    Select
}
