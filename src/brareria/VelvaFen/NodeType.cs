/*
 * Defines the three node kinds: item, project and unit project.
 */
namespace brareria.VelvaFen
{
    #region 系统

    public enum NodeType
    {
        Item,
        Project ,
        UnitProject,
    }

    #endregion 系统
}
