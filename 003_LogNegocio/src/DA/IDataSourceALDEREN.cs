namespace LogNegocio.DA
{
    /// <summary>
    /// The same source as IDataSourceUCB, so one search control takes both kinds.
    /// </summary>
    public interface IDataSourceALDEREN : IDataSourceUCB
    {
    }
}
