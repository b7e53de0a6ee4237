/*
 * Turns an animation name into a GO set and wraps it in a GoSetListAnimationItem placed on a
 * street-grid cell, with its pixel position computed from that cell. The manager keeps only the
 * GeneralInterface it was constructed with.
 */
using System;
using flash.display;
using flash.events;
using flash.geom;
using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.go.sets;

namespace com.alvoria.anno.map {
    public class GoSetListAnimationManager : flash.Object
    {
        private GeneralInterface mGeneralInterface;

        public GoSetListAnimationManager(GeneralInterface _generalInterface) {
            this.mGeneralInterface = _generalInterface;
        }

        public void addAnimationGOSetToGridPos(int _gridPos, string _animName) {
        }
        
        public GoSetListAnimationItem createGoSetListAnimation(int _gridPos, string _animName){
            GOSet _goSet = GOSetManager.createGOSet( _animName );
            GoSetListAnimationItem _goSetListAnimation = new GoSetListAnimationItem();
            _goSetListAnimation.gridPos = _gridPos;
            // pixelPos is passed by ref, so the conversion writes straight into the new item's
            // field.
            Calculations.convertStreetGridToPixelPos(_gridPos, ref _goSetListAnimation.pixelPos);
            _goSetListAnimation.gOSet = _goSet;
            // setAnimation runs on the set once it is attached; the caller receives the item, not
            // the set.
            _goSet.setAnimation();

            return _goSetListAnimation;
        }
        
        public void reset() {
        }
        
        public virtual void remove( int _gridPos ) {
        }


        public void render(GoSetListAnimationItem animation) {
        }
    }
}
