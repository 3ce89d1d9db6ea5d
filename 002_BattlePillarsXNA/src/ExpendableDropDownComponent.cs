/*
 * Holds the collapsible bar of expendable buttons on the battle menu. Children are built from the
 * element's child list. The bird, leaf and turtle entries become ExpendableButtonComponents, which
 * are kept in _buttons so UpdateExpendableCount can refresh them together. The open or closed
 * choice is stored in SaveGameManager when the bar starts opening or closing, and the constructor
 * reads it back to pick the initial state.
 */
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    public class ExpendableDropDownComponent : ElementComponent
    {
        #region Fields

        private readonly SaveGameManager _saveGameManager;

        private BattlefieldGameState _battlefield;
        protected BattleMenuComponent _battleMenu;

        /// <summary>
        /// Only the expendable buttons, in creation order; other children are not tracked here.
        /// </summary>
        private List<ExpendableButtonComponent> _buttons;

        #endregion

        public ExpendableDropDownComponent(JalrezaGame game, BattleMenuComponent battleMenu) : base(game)
        {
            _battleMenu = battleMenu;
            _battlefield = _battleMenu.Battlefield;
            _saveGameManager = _game.Services.GetService<SaveGameManager>();

            _buttons = new List<ExpendableButtonComponent>();
            // A hidden bar keeps the element's default initial state; otherwise the bar starts
            // "opened".
            if (!_saveGameManager.HideExpendablesBar)
            {
                InitialStateName = "opened";
            }
        }

        #region BuildElement

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            var element = _binaryLoader.LoadElement(childElement.File);
            ElementComponent comp = null;

            switch (childElement.Type)
            {
                case "expendableBird":
                    comp = new ExpendableButtonComponent(_game, _battlefield, ExpendableType.Bird);
                    _buttons.Add(comp as ExpendableButtonComponent);

                    break;
                // The leaf entry maps to the Squirrel expendable.
                case "expendableLeaf":
                    comp = new ExpendableButtonComponent(_game, _battlefield, ExpendableType.Squirrel);
                    _buttons.Add(comp as ExpendableButtonComponent);

                    break;
                case "expendableTurtle":
                    comp = new ExpendableButtonComponent(_game, _battlefield, ExpendableType.Turtle);
                    _buttons.Add(comp as ExpendableButtonComponent);

                    break;
                // Unknown types still get built as plain elements.
                default:
                    comp = new ElementComponent(_game);
                    break;
            }

            if (comp != null)
            {
                // Each child gets its element data and parent links before Setup, then joins the
                // state component's children and the child element list.
                comp.Element = element;
                comp.ChildElement = childElement;
                comp.ParentElement = this;
                comp.Setup();

                _stateComponent.Children.Add(comp);
                _childElementComponents.Add(comp);
            }

            return comp;
        }

        #endregion

        #region Update

        protected override void ApplyNewState()
        {
            // Only the transition states write the flag, so the saved choice changes once per
            // toggle and is marked for saving.
            if (_newState.Name == "opening")
            {
                _saveGameManager.HideExpendablesBar = false;
                _saveGameManager.NeedsToSave = true;
            }
            else if (_newState.Name == "closing")
            {
                _saveGameManager.HideExpendablesBar = true;
                _saveGameManager.NeedsToSave = true;
            }

            base.ApplyNewState();
        }

        /// <summary>
        /// Pushes the current saved quantities into every tracked button.
        /// </summary>
        public void UpdateExpendableCount()
        {
            foreach (var button in _buttons)
            {
                button.UpdateCount();
            }
        }

        #endregion
    }
}
