/*
 * Runs a list of child components as one component. Setup reaches every child, enabled or not, and
 * the base Setup enables it; Update and Draw reach only enabled children, and Draw also skips
 * drawables that are not Visible. Each pass loops over a copy of the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalreza.XNA
{
    /// <summary>
    /// Holds components and sets up, updates and draws the enabled ones in order. Add and Remove
    /// take effect at the next Setup or Update, so a child may add or remove components (itself
    /// included) while the group runs.
    /// </summary>
    public class ComponentGroup : BaseGameComponent
    {
        private readonly List<BaseGameComponent> _toAdd = new List<BaseGameComponent>();
        private readonly List<BaseGameComponent> _toRemove = new List<BaseGameComponent>();

        public ComponentGroup(JalrezaGame game)
            : base(game)
        {
            Children = new List<BaseGameComponent>();
        }

        public List<BaseGameComponent> Children { get; private set; }

        /// <summary>
        /// Draws children by ascending DrawOrder (a stable sort) instead of the order added.
        /// </summary>
        public bool SortByDrawOrder { get; set; }

        public void Add(BaseGameComponent component)
        {
            // Cancels a pending removal, so Remove and then Add before the next pass keep the
            // component. Add does not check Children, so adding a component already there lists it
            // twice.
            _toRemove.Remove(component);
            _toAdd.Add(component);
        }

        public void Remove(BaseGameComponent component)
        {
            // Cancels a pending add, so Add and then Remove before the next pass leave Children
            // unchanged.
            _toAdd.Remove(component);
            _toRemove.Add(component);
        }

        public void Clear()
        {
            // Drops pending changes as well, and runs neither post hook.
            _toAdd.Clear();
            _toRemove.Clear();
            Children.Clear();
        }

        public override void Setup()
        {
            ApplyChanges();
            // The copy lets a child clear the group or change Children during the pass without
            // breaking the loop.
            foreach (var child in Children.ToList())
            {
                child.Setup();
            }
        }

        public override void Update()
        {
            ApplyChanges();
            foreach (var child in Children.ToList())
            {
                if (child.Enabled)
                {
                    child.Update();
                }
            }
        }

        public override void Draw()
        {
            // Draw does not apply pending changes, so a component added since the last Update is
            // not drawn until after the next one.
            IEnumerable<BaseGameComponent> children = Children;
            if (SortByDrawOrder)
            {
                // Children that are not drawable sort as DrawOrder 0, so a drawable at -1 draws
                // before them.
                children = Children.OrderBy(DrawOrderOf);
            }
            foreach (var child in children.ToList())
            {
                var drawable = child as BaseDrawableGameComponent;
                if (child.Enabled && (drawable == null || drawable.Visible))
                {
                    child.Draw();
                }
            }
        }

        protected virtual void PostAddChildren()
        {
        }

        protected virtual void PostRemoveChildren()
        {
        }

        private static int DrawOrderOf(BaseGameComponent component)
        {
            var drawable = component as BaseDrawableGameComponent;
            return drawable == null ? 0 : drawable.DrawOrder;
        }

        private void ApplyChanges()
        {
            // Each hook runs only when its list had entries, and additions are applied before
            // removals.
            if (_toAdd.Count > 0)
            {
                Children.AddRange(_toAdd);
                _toAdd.Clear();
                PostAddChildren();
            }
            if (_toRemove.Count > 0)
            {
                // RemoveAll takes every copy of a queued component out of Children.
                Children.RemoveAll(_toRemove.Contains);
                _toRemove.Clear();
                PostRemoveChildren();
            }
        }
    }
}
