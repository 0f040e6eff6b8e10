/*
 * A scene object that, when used while the player holds the matching item, becomes dropped and
 * consumes the item. This happens either directly or after an AnimScene calls OnAnimSceneAction
 * back. The dropped state is saved and restored through the injected scene persist manager. Each
 * assignment of the state also sets a NowCrushed or NotCrushed trigger on the AnimScene's
 * animator.
 */
using System;
using System.Collections.Generic;
using Actions;
using UnityEngine;


namespace Unity.ActionObjects
{
    public class AnimFallObject : ActionObject, Controllers.IPersistController, IAnimSceneConfirmable
    {
        [Zenject.Inject(Id = "ScenePersistManager")]
        private Managers.IPersistManager _scenePersistManager;
        
        [SerializeField] private ItemController _interactItem;

        public Hint disableHint;
        public AnimScene animScene;

        public string Name => gameObject.name;
    
        private bool _isDroped;
        public bool isDropped
        {
            set
            {
                _isDroped = value;
                ApplyIsDropped(_isDroped);
            }
        
            get
            {
                return _isDroped;
            }
        }

        private void ApplyIsDropped(bool value)
        {
            if (animScene != null)
                animScene.anim.SetTrigger(value ? "NowCrushed" : "NotCrushed");
        }
    
        /// <summary>
        /// Registers with the persist manager, then pushes the current state to the animator, so a
        /// trigger is set even when Load changes nothing.
        /// </summary>
        private void Awake()
        {       
            _scenePersistManager.Resolve(this);
            ApplyIsDropped(isDropped);
        }
    
        public Dictionary<string, object> Save()
        {
            var dictionary = new Dictionary<string, object>();
        
            dictionary.Add("isDropped", isDropped);
        
            return dictionary;
        }

        public void Load(Dictionary<string, object> dictionary, bool firstSceneLoad)
        {
            // On the first scene load the saved dictionary is ignored and the default `false` is
            // kept.
            if (!firstSceneLoad)
            {
                // Assigning through the property also fires the animator trigger for the restored
                // state.
                isDropped = (bool)dictionary["isDropped"];
            }
        }

        public override void Interact()
        {
            // Items are compared by name, not by reference; `_interactItem` must be assigned.
            if (PlayerHands.Item != null && PlayerHands.Item.name.Equals(_interactItem.name))
            {
                if(disableHint!=null)
                    disableHint.isNeedToShow = false;
                if (animScene != null)
                {
                    // With an AnimScene, the state change waits for the animation to call
                    // OnAnimSceneAction; without one it happens immediately.
                    animScene.PlayAnim(this);
                }
                else
                {
                    OnAnimSceneAction();
                }
            }
        }

        public void OnAnimSceneAction()
        {
            isDropped = true;
            PlayerHands.DropItem();
        }
    }
}
