namespace ROBOTOOLS.Models
{
    /// <summary>
    /// Each operation schema view has its own model.
    /// </summary>
    public class DataHistoryOperationSchemaModel : ViewModelBase
    {
    }
}
