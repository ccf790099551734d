namespace MelveTor.Infrastructure
{
    /// <summary>
    /// This delegate allows objects implementing IBusinessObject to handle property value retrieval
    /// themselves before the DataRow database object is checked for values.
    /// </summary>
    public delegate object CustomGetPropertyValueEventHandler(object sender, CustomGetPropertyValueEventArgs e);
}
