namespace ServiceTray
{
    /// <summary>
    /// The unclosed statuses of a service worksheet, ids 1 to 7, as the status combos and the list's
    /// status column show them; a worksheet with any other status is closed.
    /// </summary>
    public static class WorksheetProcessStatusTypes
    {
        public const string ValueMember = "Id";
        public const string DisplayMember = "Name";

        public static readonly WorksheetProcessStatus[] Names =
        {
            new WorksheetProcessStatus(1, "Felvéve"),
            new WorksheetProcessStatus(2, "Bevizsgálás alatt"),
            new WorksheetProcessStatus(3, "Árajánlatra vár"),
            new WorksheetProcessStatus(4, "Alkatrészre vár"),
            new WorksheetProcessStatus(5, "Javítás alatt"),
            new WorksheetProcessStatus(6, "Külső szervizben"),
            new WorksheetProcessStatus(7, "Kész, átadásra vár"),
        };
    }

    public class WorksheetProcessStatus
    {
        public WorksheetProcessStatus(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }
    }
}
