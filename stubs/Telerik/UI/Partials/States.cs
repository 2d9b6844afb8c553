// Stand-in for the item state manager of Telerik.WinControls.UI: the visual states an item can be
// in (the ones the theme's visual-state selectors test: mouse over, pressed, disabled), the states
// listed by default, and state names combined with dots after the item's theme role.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telerik.WinControls.UI
{
    public partial class ItemStateManagerBase
    {
        public const char StateSeparator = '.';

        private readonly List<string> states;

        public ItemStateManagerBase() : this("MouseOver", "Pressed", "Disabled")
        {
        }

        public ItemStateManagerBase(params string[] states)
        {
            this.states = new List<string>(states);
            this.DefaultVisibleStates = new List<string>(states);
        }

        /// <summary>The states the designer shows for the item until more are added.</summary>
        public List<string> DefaultVisibleStates { get; }

        public static string CombineStateNames(string first, string second)
        {
            if (string.IsNullOrEmpty(first))
            {
                return second ?? string.Empty;
            }

            return string.IsNullOrEmpty(second) ? first : first + StateSeparator + second;
        }

        public void AddDefaultVisibleState(string stateName)
        {
            if (!this.DefaultVisibleStates.Contains(stateName))
            {
                this.DefaultVisibleStates.Add(stateName);
            }
        }

        /// <summary>The theme role with each state under it, and under each state the states after it.</summary>
        public StateDescriptionNode GetAvailableStates(string themeRole)
        {
            StateDescriptionNode root = new StateDescriptionNode(themeRole);
            for (int i = 0; i < this.states.Count; i++)
            {
                StateDescriptionNode node = new StateDescriptionNode(this.states[i]);
                for (int j = i + 1; j < this.states.Count; j++)
                {
                    node.Nodes.Add(new StateDescriptionNode(this.states[j]));
                }

                root.Nodes.Add(node);
            }

            return root;
        }

        /// <summary>True when every part of the state (after an optional theme-role prefix) is a known state.</summary>
        public bool VerifyState(string themeRole, string state)
        {
            if (string.IsNullOrEmpty(state))
            {
                return true;
            }

            IEnumerable<string> parts = state.Split(StateSeparator);
            if (parts.First() == themeRole)
            {
                parts = parts.Skip(1);
            }

            return parts.All(p => this.states.Contains(p));
        }

        /// <summary>True when every part of the state is a known state.</summary>
        public bool VerifyState(string state)
        {
            return this.VerifyState(null, state);
        }

        public string GetStateFullName(string themeRole, string state)
        {
            return CombineStateNames(themeRole, state);
        }

        /// <summary>The state an item starts in: its theme role alone.</summary>
        public string GetInitialState(RadObject item)
        {
            RadElement element = item as RadElement;
            return element == null ? string.Empty : element.GetThemeEffectiveType().Name;
        }

        /// <summary>The item's current state first, then ever shorter ones down to its theme role.</summary>
        public string[] GetStateFallbackList(RadItem item)
        {
            string role = item.GetThemeEffectiveType().Name;
            List<string> current = new List<string>();
            if ((bool)item.GetValue(RadElement.IsMouseOverProperty))
            {
                current.Add("MouseOver");
            }

            if ((bool)item.GetValue(RadElement.IsMouseDownProperty))
            {
                current.Add("Pressed");
            }

            if (!item.Enabled)
            {
                current.Add("Disabled");
            }

            List<string> result = new List<string>();
            for (int count = current.Count; count >= 0; count--)
            {
                result.Add(current.Take(count).Aggregate(role, CombineStateNames));
            }

            return result.ToArray();
        }
    }

    /// <summary>Makes the state manager of one kind of item.</summary>
    public abstract partial class ItemStateManagerFactoryBase
    {
        public abstract ItemStateManagerBase CreateStateManager();
    }

    /// <summary>The states of an editor element: the common ones and focus.</summary>
    public partial class EditorElementStateManager : ItemStateManagerFactoryBase
    {
        public override ItemStateManagerBase CreateStateManager() => new ItemStateManagerBase("MouseOver", "Pressed", "Disabled", "Focused");
    }

    /// <summary>State manager factories by element type; an item asks it for its state manager.</summary>
    public static partial class ItemStateManagerFactoryRegistry
    {
        private static readonly Dictionary<Type, ItemStateManagerFactoryBase> Factories = new Dictionary<Type, ItemStateManagerFactoryBase>();

        public static void AddStateManagerFactory(ItemStateManagerFactoryBase factory, Type elementType)
        {
            Factories[elementType] = factory;
        }

        /// <summary>A new state manager from the factory of the type or its nearest base; null when none is registered.</summary>
        public static ItemStateManagerBase CreateStateManager(Type elementType)
        {
            for (Type t = elementType; t != null; t = t.BaseType)
            {
                ItemStateManagerFactoryBase factory;
                if (Factories.TryGetValue(t, out factory))
                {
                    return factory.CreateStateManager();
                }
            }

            return null;
        }
    }
}
