/*
 * Defines event-argument classes that each carry one or two values describing a changed project
 * setting, as integer codes, boolean switches or decimal distances. Every class copies its
 * constructor arguments into private fields and exposes them through get-only properties, so a
 * handler receives values that cannot change after the object is built. None of the constructors
 * validate their input.
 */
using System;

namespace brareria.VelvaFen
{
    /// <summary>
    /// Pairs a main type code with a sub type code; both ints pass through unchecked, so a handler
    /// must interpret any combination itself, including zero or negative values.
    /// </summary>
    public class ProjectTypeChangedEventArgs : EventArgs
    {
        private int mainType;
        private int subType;

        public ProjectTypeChangedEventArgs(int nMainType, int nSubType)
        {
            mainType = nMainType;
            subType = nSubType;
        }

        public int MainType
        {
            get
            {
                return mainType;
            }
        }

        public int SubType
        {
            get
            {
                return subType;
            }
        }
    }

    /// <summary>
    /// Reports a single integer property code; what each value means is left to the code that reads
    /// ProjectProperty.
    /// </summary>
    public class ProjectPropertyChangedEventArgs : EventArgs
    {
        private int projectProperty;
        public ProjectPropertyChangedEventArgs(int nProjectProperty)
        {
            projectProperty = nProjectProperty;
        }

        public int ProjectProperty
        {
            get
            {
                return projectProperty;
            }
        }
    }

    /// <summary>
    /// Same single-int shape as ProjectLevelChangedEventArgs, but a distinct type, so the two level
    /// changes can be told apart by their argument class.
    /// </summary>
    public class ConstructLevelChangedEventArgs : EventArgs
    {
        private int constructLevel;
        public ConstructLevelChangedEventArgs(int nConstructLevel)
        {
            constructLevel = nConstructLevel;
        }

        public int ConstructLevel
        {
            get
            {
                return constructLevel;
            }
        }
    }

    public class ProjectLevelChangedEventArgs : EventArgs
    {
        private int projectLevel;
        public ProjectLevelChangedEventArgs(int nProjectLevel)
        {
            projectLevel = nProjectLevel;
        }

        public int ProjectLevel
        {
            get
            {
                return projectLevel;
            }
        }
    }

    /// <summary>
    /// Budget stage and design stage arrive together, so a handler sees both stage codes from one
    /// event object.
    /// </summary>
    public class BudgetStageChangedEventArgs : EventArgs
    {
        private int budgetStage;
        private int designStage;

        public BudgetStageChangedEventArgs(int nBudgetStage, int nDesignStage)
        {
            budgetStage = nBudgetStage;
            designStage = nDesignStage;
        }

        public int BudgetStage
        {
            get
            {
                return budgetStage;
            }
        }

        public int DesignStage
        {
            get
            {
                return designStage;
            }
        }
    }

    /// <summary>
    /// Like the other boolean classes here, the flag is fixed at construction and has no setter.
    /// </summary>
    public class HumanPriceControlChangedEventArgs : EventArgs
    {
        private bool controlWithAll;

        public HumanPriceControlChangedEventArgs(bool bControlWithAll)
        {
            controlWithAll = bControlWithAll;
        }

        public bool ControlWithAll
        {
            get
            {
                return controlWithAll;
            }
        }

    }

    public class ForeignProjectControlChangedEventArgs : EventArgs
    {
        private bool foreignProject;

        public ForeignProjectControlChangedEventArgs(bool bForeignProject)
        {
            foreignProject = bForeignProject;
        }

        public bool ForeignProject
        {
            get
            {
                return foreignProject;
            }
        }

    }

    public class ConstructConditionChangedEventArgs : EventArgs
    {
        private bool normalCondition;
        public ConstructConditionChangedEventArgs(bool bNormalCondition)
        {
            normalCondition = bNormalCondition;
        }

        public bool NormalCondition
        {
            get
            {
                return normalCondition;
            }
        }
    }

    public class ContainMaterialChangedEventArgs : EventArgs
    {
        private bool containMaterial;
        public ContainMaterialChangedEventArgs(bool bContainMaterial)
        {
            containMaterial = bContainMaterial;
        }

        public bool ContainMaterial
        {
            get
            {
                return containMaterial;
            }
        }
    }

    public class CalConstructItemChangedEventArgs : EventArgs
    {
        private bool calConstructItem;
        public CalConstructItemChangedEventArgs(bool bCalConstructItem)
        {
            calConstructItem = bCalConstructItem;
        }

        public bool CalConstructItem
        {
            get
            {
                return calConstructItem;
            }
        }
    }

    /// <summary>
    /// The distance is a decimal, so fractional values keep exact decimal digits; zero and negative
    /// values are stored as given.
    /// </summary>
    public class DistOfCPToSiteChangedEventArgs : EventArgs
    {
        private decimal dist;
        public DistOfCPToSiteChangedEventArgs(decimal nDist)
        {
            dist = nDist;
        }

        public decimal Dist
        {
            get
            {
                return dist;
            }
        }
    }

    /// <summary>
    /// Identical layout to DistOfCPToSiteChangedEventArgs but a separate type, so the two distances
    /// can be told apart by the argument class.
    /// </summary>
    public class DistOfBuilderToSiteChangedEventArgs : EventArgs
    {
        private decimal dist;
        public DistOfBuilderToSiteChangedEventArgs(decimal nDist)
        {
            dist = nDist;
        }

        public decimal Dist
        {
            get
            {
                return dist;
            }
        }
    }

}
