/*
 * Implements a scrolling list control that paints its items into an off-screen bitmap, scrolls
 * them by finger drag with decaying momentum, and can drill into an item's child list and back.
 * Items come from an internal list or, in virtual mode, from the OnGetMaxHeight, OnGetItem and
 * OnGetIndexOf handlers. Scroll position is the pair _TopIndex (first drawn item) and FirstIndexY
 * (that item's y offset); Slide changes it and RenderSliderItems reads it during OnPaint.
 * Horizontal swipes push or pop a Slot on _TreeSlot with the current list and position, animating
 * between a snapshot of the old view and the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
namespace DalbeRex.PPC.SliderList {
public class SliderList : UserControl {
public static string Version="26"+char.ConvertFromUtf32(128384).Substring(0,1)+"Rx3gmkjUg2F36";
private System.ComponentModel.IContainer components;
public event ItemFocused OnItemFocused;
public event BeforeSlideToChildren OnBeforeSlideToChildren;
public event BeforeSlideToParent OnBeforeSlideToParent;
public event AfterSlideToChildren OnAfterSlideToChildren;
public event AfterSlideToParent OnAfterSlideToParent;
public event GetMaxHeight OnGetMaxHeight;
public event GetItem OnGetItem;
public event GetIndexOf OnGetIndexOf;
[DefaultValue(null)]
Bitmap _IndicatorBitmap=null;
bool _IsVirtualMode=false;
int _TopIndex;
Bitmap _CompleteImage;
Bitmap _IncompleteImage;
Bitmap _TransitionImage;
private List<Slot> _TreeSlot=new List<Slot>();
/// <summary>
/// Control height captured by constructImage; RenewInnerVariables caps HeightVisible with it. It
/// stays -1 until constructImage gets past its flag check.
/// </summary>
private volatile int LastHeight=-1;
/// <summary>
/// Graphics bound to _CompleteImage; all item and indicator drawing goes through it, so it is
/// disposed and recreated together with that bitmap.
/// </summary>
Graphics GC;
int HeightVisible;
/// <summary>
/// Y just below the last item painted by RenderSliderItems; OnMouseUpSlide compares it with
/// HeightVisible.
/// </summary>
int ItemsBottomY;
int TotalHeight;
int FirstIndexY;
int TouchCurrentY;
int TouchStartX;
int TouchStartY;
/// <summary>
/// Last per-move drag delta; OnMouseUpSlide uses it as the starting momentum.
/// </summary>
int SlideValue;
bool InSlide;
bool InIndicatorDrag;
bool InTransition;
Brush br;
/// <summary>
/// Indicator rectangle from the last render, hit-tested in OnMouseDown to start an indicator drag.
/// </summary>
Rectangle rctIndicator;
int count;
int visibleCount;
bool ShowIndicatorPar;
Color IndicatorColorPar=Color.Yellow;
List<IItem> _Items=new List<IItem>();
/// <summary>
/// Returning false keeps the Windows Forms designer from writing this property into generated code.
/// </summary>
public bool ShouldSerializeItems() {
return false;
}
IItem _FocusedItem;
public IItem FocusedItem {
get {
		return _FocusedItem;
}
// ScrollInView throws in virtual mode, so there the value is stored but the event is not raised.
set {
		_FocusedItem=value;
		ScrollInView(_FocusedItem);
		if(OnItemFocused!=null)OnItemFocused(_FocusedItem);
}
}
public bool ShouldSerializeFocusedItem() {
return false;
}
[DefaultValue(null)]
Image _Image;
public bool ShouldSerializeImage() {
return false;
}
public SliderList() {
// This call is required by the Windows.Forms Form Designer.
InitializeComponent();
// At construction the size may still be zero, leaving the bitmaps null; OnResize builds them
// later.
constructImage();
_TopIndex=0;
FirstIndexY=0;
ItemsBottomY=0;
}
// Declare finalizer
~SliderList() {
InSlide=false;
Thread.Sleep(200);
doDispose();
}
protected override void Dispose(bool disposing) {
		if(disposing && components!=null) components.Dispose();
		if(disposing) doDispose();
		base.Dispose(disposing);
}
/// <summary>
/// _CompleteImage is the back buffer copied to the screen; _IncompleteImage and _TransitionImage
/// hold the new and old views during a slide animation. All three are sized to the control.
/// </summary>
private void constructImage() {
    if (ConstantTable.GetFlag(40)) {
		br=new SolidBrush(IndicatorColorPar);
		// One null check covers all three bitmaps and GC because they are always created together.
		if(_CompleteImage!=null) {
			GC.Dispose();
			(_CompleteImage).Dispose();
			_CompleteImage=null;
			(_IncompleteImage).Dispose();
			_IncompleteImage=null;
			(_TransitionImage).Dispose();
			_TransitionImage=null;
		}
		// A zero width or height leaves the bitmaps null, which OnPaint and RenderSliderItems
		// check before drawing.
		if(this.Width > 0 && this.Height > 0) {
			_CompleteImage=new Bitmap(this.Width,this.Height);
			_IncompleteImage=new Bitmap(this.Width,this.Height);
			_TransitionImage=new Bitmap(this.Width,this.Height);
			GC=Graphics.FromImage(_CompleteImage);
		}
		LastHeight=this.Height;
    }
}
private void doDispose() {
		if(br!=null) {
			br.Dispose();
			br=null;
		}
		if(_CompleteImage!=null) {
			GC.Dispose();
			(_CompleteImage).Dispose();
			_CompleteImage=null;
			(_IncompleteImage).Dispose();
			_IncompleteImage=null;
			(_TransitionImage).Dispose();
			_TransitionImage=null;
		}
}
/// <summary>
/// In virtual mode the handlers supply the items, so the internal list cannot be changed.
/// </summary>
public void AddItem(IItem Item) {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
		_Items.Add(Item);
		count=_Items.Count;
		RenewInnerVariables();
		Render();
}
public int IndexOf(IItem Item) {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
		return this._Items.IndexOf(Item);
}
public void InsertItem(int Index,IItem Item) {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
		_Items.Insert(Index, Item);
		count=_Items.Count;
		RenewInnerVariables();
		Render();
}
public void RemoveItem(IItem Item) {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
		_Items.Remove(Item);
    count=_Items.Count;
		RenewInnerVariables();
		Render();
}
/// <summary>
/// Needed after changing the list returned by Items directly, since that bypasses the count and
/// height update.
/// </summary>
public void Recalculate() {
    RenewInnerVariables();
}
public void Clear() {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
		_Items.Clear();
    count=_Items.Count;
		_TopIndex=0;
		FirstIndexY=0;
		ItemsBottomY=0;
		RenewInnerVariables();
		Render();
}
private void RenewInnerVariables() {
    if (ConstantTable.GetFlag(44)) return;
		if(_IsVirtualMode) {
				// The handler returns count, TotalHeight and visibleCount through the ref
				// arguments.
				OnGetMaxHeight(ref count,ref TotalHeight, ref visibleCount);
				HeightVisible=TotalHeight > LastHeight ? LastHeight : TotalHeight;
				return;
		}
		count=_Items.Count;
		// A list that shrank past the top row is clamped to its last index: TopIndex 7 with 5
		// items becomes 4; an empty list gives 0.
		if(_TopIndex >= count) { _TopIndex=Math.Max(count - 1, 0); FirstIndexY=0; }
		bool overflow=false;
		TotalHeight=0;
		visibleCount=0;
    
		// TotalHeight becomes the total height of visible items and HeightVisible is that total
		// capped at the control height. Five items of 50 in a 300 high control give 250.
		for(int c=0; c < count; c ++) {
			if(_Items[c].Visible) {
				TotalHeight+=_Items[c].Height;
				overflow=TotalHeight > LastHeight;
				visibleCount ++;
			}
		}
		if(!overflow) {
			HeightVisible=TotalHeight;
		} else {
			HeightVisible=LastHeight;
		}
}
/// <summary>
/// Order matters: constructImage sets LastHeight, which RenewInnerVariables then uses as the
/// visible cap.
/// </summary>
protected override void OnResize(EventArgs e) {
		base.OnResize(e);
		doDispose();
		constructImage();
		RenewInnerVariables();
		this.Invalidate();
}
/// <summary>
/// The whole surface comes from _CompleteImage in OnPaint, so the base background fill is skipped.
/// </summary>
protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) {
}
protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
		if(_IgnoreRender > 0) return;
		if(_CompleteImage==null) return;
		// During a transition the animation loops have already drawn the frame into
		// _CompleteImage, so it is only copied.
		if(!InTransition) {
			// Draw background image...
			GC.Clear(this.BackColor);
			if(_Image!=null)GC.DrawImage(this._Image,0,0);
			// Draw SliderItems
			RenderSliderItems();
		}
		e.Graphics.DrawImage(_CompleteImage,0,0);
}
/// <summary>
/// Paints visible items from TopIndex starting at FirstIndexY until the bottom edge or the list
/// end, leaving iEdgeRight pixels on the right for the indicator.
/// </summary>
private void RenderSliderItems() {
    if (ConstantTable.GetFlag(48)) {
		if(_CompleteImage==null) return;
		if(count==0) return;
		bool more=true;
		ItemsBottomY=FirstIndexY;
		int index=TopIndex;
    
		int iEdgeRight=0;
		if(ShowIndicatorPar) {
				iEdgeRight=this.Width/15;
				if(_IndicatorBitmap!=null) iEdgeRight=_IndicatorBitmap.Width;
		}
		while(more) {
			IItem i=null;
			if(_IsVirtualMode) i=OnGetItem(index); else i=_Items[index];
			if(i.Visible) {
				i.Paint(GC,ItemsBottomY,this.Width-iEdgeRight-1);
				ItemsBottomY+=i.Height;
			}
			index++;
			more=(ItemsBottomY < this.Height && index < count);
		}
		if(ShowIndicatorPar) {
			if(_IndicatorBitmap==null) {
				// Indicator height is Height/visibleCount with a floor of a tenth of the height;
				// its top moves in proportion to TopIndex. With Height 300, count 10, visibleCount
				// 5 and TopIndex 5: height 60, top (240/10)*5 = 120.
				int height=this.Height/visibleCount;
				if(height < (this.Height / 10))height=this.Height / 10;
				int marginTop=(int)((this.Height - height) / (float)count*TopIndex);
				rctIndicator=new Rectangle(this.Width-iEdgeRight,marginTop,iEdgeRight,height);
				GC.FillRectangle(br,rctIndicator);
			} else {
				int height=_IndicatorBitmap.Height;
				int marginTop=(int)((this.Height - height) / (float)count*TopIndex);
				rctIndicator=new Rectangle(this.Width-iEdgeRight,marginTop,iEdgeRight,height);
				Microsoft.Drawing.GraphicsExtension.DrawImageTransparent(GC,_IndicatorBitmap,rctIndicator);
			}
		}
    }
}
/// <summary>
/// A left press zeroes SlideValue, so a momentum loop still running in OnMouseUpSlide ends on its
/// next pass.
/// </summary>
protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
		InSlide=false;
		InIndicatorDrag=false;
		if(e.Button == MouseButtons.Left) {
    	// The start X is kept for swipe checks and the start Y for tap checks.
    	TouchCurrentY=e.Y;
    	TouchStartX=e.X;
    	TouchStartY=e.Y;
	    SlideValue=0;
			InIndicatorDrag=rctIndicator.Contains(e.X,e.Y);
		}
		base.OnMouseDown(e);
}
protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
		if(e.Button == MouseButtons.Left) {
			if(InIndicatorDrag) {
				// Indicator drag scales movement by TotalHeight/Height and reverses direction:
				// moving 10 px down in a 300 high control with 1500 of content slides by -50.
				int moved=TouchCurrentY-e.Y;
				TouchCurrentY=e.Y;
				Slide(moved*TotalHeight/this.Height);
			} else {
				// A normal drag moves the content by the finger's change since the last move
				// event.
				SlideValue=e.Y - TouchCurrentY;
				Slide(SlideValue);
				TouchCurrentY=e.Y;
			}
		}
		base.OnMouseMove(e);
}
protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
      if (ConstantTable.GetFlag(52)) {
    if(e.Button == MouseButtons.Left) {
			if(InIndicatorDrag) {
				InIndicatorDrag=false;
				OnMouseUpSlide();
			} else {
					bool swiped=false;
					// A leftward swipe of more than a third of the width opens children; with
					// width 240 that is over 80 px. Rightward returns only when a parent level is
					// saved.
					if(TouchStartX - e.X > this.Width / 3) {
						SlideToChildren();
						swiped=true;
					}
					if(e.X - TouchStartX > this.Width / 3 && _TreeSlot.Count > 0) {
						SlideToParent();
						swiped=true;
					}
					if(!swiped) {
						if(SlideValue != 0) OnMouseUpSlide();
						// Within 15 px vertically counts as a tap, even after a short slide.
						if(AbsValue(TouchStartY - e.Y) < 15) OnMouseUpTap(e.X, e.Y);
					}
			}
    }
		base.OnMouseUp(e);
    }
}
/// <summary>
/// doAnimationBeforeChildren snapshots the old view and swaps in the child list before
/// doAnimationAfterChildren renders and animates it; a handler can cancel before anything changes.
/// </summary>
public void SlideToChildren() {
		if(FocusedItem != null && FocusedItem.ChildItems != null) {
				InSlide=false;
				InIndicatorDrag=false;
				SlideValue=0;
				bool Cancel=false;
				if(OnBeforeSlideToChildren!=null) OnBeforeSlideToChildren(ref Cancel);
				if(Cancel) return;
				doAnimationBeforeChildren();
				doAnimationAfterChildren();
				if(OnAfterSlideToChildren!=null) OnAfterSlideToChildren();
		}
}
public void SlideToParent() {
		InSlide=false;
		InIndicatorDrag=false;
		SlideValue=0;
		bool Cancel=false;
		if(OnBeforeSlideToParent!=null) OnBeforeSlideToParent(ref Cancel);
		if(Cancel) return;
		doAnimationBeforeParent();
		doAnimationAfterParent();
		if(OnAfterSlideToParent!=null) OnAfterSlideToParent();
}
/// <summary>
/// Renders the restored list, copies it to _IncompleteImage, then per frame draws it entering from
/// the left while the old snapshot leaves right. The step grows by one until the midpoint and then
/// shrinks back to one; width 240 reaches 120 after 15 frames (1, 3, 6, ... 120).
/// </summary>
private void doAnimationAfterParent() {
    if (ConstantTable.GetFlag(56)) {
		InTransition=true;
		GC.Clear(this.BackColor);
			RenderSliderItems();
			Graphics overlay=Graphics.FromImage(_IncompleteImage);
			overlay.DrawImage(_CompleteImage,0,0);
			int offset=0;
			int add=1;
			while(offset < _CompleteImage.Width) {
				offset+=add;
				if(offset < _CompleteImage.Width / 2) add ++;
				else if(add > 1) add--;
				if(offset > _CompleteImage.Width) offset=_CompleteImage.Width;
				GC.DrawImage(_IncompleteImage,offset-_CompleteImage.Width,0);
				GC.DrawImage(_TransitionImage,offset,0);
				// Invalidate plus DoEvents lets each frame paint; InTransition stops OnPaint from
				// redrawing items over it.
				this.Invalidate();
				Application.DoEvents();
			}
			overlay.Dispose();
		InTransition=false;
		this.Invalidate();
    }
}
/// <summary>
/// Mirror of doAnimationAfterParent: the new list enters from the right and the old snapshot leaves
/// to the left.
/// </summary>
private void doAnimationAfterChildren() {
   if (ConstantTable.GetFlag(60)) {
		InTransition=true;
		GC.Clear(this.BackColor);
		RenderSliderItems();
		Graphics overlay=Graphics.FromImage(_IncompleteImage);
		overlay.DrawImage(_CompleteImage,0,0);
		int offset=_CompleteImage.Width;
		int add=1;
		while(offset > 0) {
			offset-=add;
			if(offset > _CompleteImage.Width / 2) add ++;
			else if(add > 1) add--;
			if(offset < 0) offset=0;
			GC.DrawImage(_TransitionImage,offset-_CompleteImage.Width,0);
			GC.DrawImage(_IncompleteImage,offset,0);
			this.Invalidate();
			Application.DoEvents();
		}
		overlay.Dispose();
		InTransition=false;
		this.Invalidate();
    }
}
private void doAnimationBeforeChildren() {
   if (ConstantTable.GetFlag(64)) return;
		Graphics overlay=Graphics.FromImage(_TransitionImage);
		overlay.DrawImage(_CompleteImage,0,0);
		overlay.Dispose();
		Slot slot=new Slot();
		slot.ItemsBottomY=ItemsBottomY;
		slot.FirstIndexY=FirstIndexY;
		slot.TopIndex=_TopIndex;
		// The slot keeps the list reference and the focused index; the child list object itself
		// becomes _Items, so later edits change the item's ChildItems.
		slot.Items=_Items;
		if(_IsVirtualMode) slot.FocusedIndex=OnGetIndexOf(_FocusedItem); else slot.FocusedIndex=_Items.IndexOf(_FocusedItem);
		_TreeSlot.Add(slot);
		_Items=_FocusedItem.ChildItems;
		_TopIndex=0;
		FirstIndexY=0;
		ItemsBottomY=0;
		RenewInnerVariables();
		// Nothing is focused in the child level until a tap.
		_FocusedItem=null;
		if(OnItemFocused!=null)OnItemFocused(_FocusedItem);
}
private void doAnimationBeforeParent() {
  if (ConstantTable.GetFlag(68) && _TreeSlot.Count > 0) {
		Graphics overlay=Graphics.FromImage(_TransitionImage);
		overlay.DrawImage(_CompleteImage,0,0);
		overlay.Dispose();
		// The newest slot is restored and removed, so levels come back in reverse order of entry.
		Slot slot=_TreeSlot[_TreeSlot.Count - 1];
		ItemsBottomY=slot.ItemsBottomY;
		FirstIndexY=slot.FirstIndexY;
		_TopIndex=slot.TopIndex;
		// Focus is restored by index, looked up again in the saved list or through OnGetItem.
		if(!_IsVirtualMode) _FocusedItem=slot.Items[slot.FocusedIndex]; else _FocusedItem=OnGetItem(slot.FocusedIndex);
		_Items=slot.Items;
		RenewInnerVariables();
		_TreeSlot.Remove(slot);
		if(OnItemFocused!=null) OnItemFocused(_FocusedItem);
  }
}
private void OnMouseUpSlide() {
     if (ConstantTable.GetFlag(72)) {
    InSlide=true;
		while(InSlide) {
				// Momentum decays by 10% per step with integer truncation: 20 becomes 18, 16, 14,
				// 12, 10, 9, 8, ... 1, 0.
				SlideValue=(int)(SlideValue * 0.9f);
				Slide(SlideValue);
				InSlide=AbsValue(SlideValue) > 0;
				Application.DoEvents();
		}
		// When the top was pulled below the top edge, it eases back in halving steps: FirstIndexY
		// 40 moves by -20, -10, -5, -2, -1.
		int add=FirstIndexY / 2;
		while(add != 0 && FirstIndexY > 0) {
				Slide(-add);
				Application.DoEvents();
				add=add / 2;
		}
		// ItemsBottomY is the bottom of the last painted item, so this pulls content down when it
		// ends above HeightVisible.
		add=(HeightVisible - ItemsBottomY) / 2;
		while(add != 0 && ItemsBottomY < HeightVisible) {
				Slide(add);
				Application.DoEvents();
				add=add / 2;
		}
    }
}
private int AbsValue(int wert) {
    int result=wert;
    if(result<0)result=-result;
    return result;
}
/// <summary>
/// Adds Value to FirstIndexY, then rebalances. Moving up, while the top item is fully above the
/// edge, its height is added back and the next visible item becomes top: height 50, offset -70
/// gives offset -20 at the next index. Moving down, earlier items are pulled in while there is a
/// gap above.
/// </summary>
private void Slide(int Value) {
    if (ConstantTable.GetFlag(76)) {
		FirstIndexY+=Value;
		if(Value<0) {
			if(count > 0) {
				IItem top=null;
				if(_IsVirtualMode) top=OnGetItem(_TopIndex); else top=_Items[_TopIndex];
				// Stops at the last index so _TopIndex stays a valid index.
				while(_TopIndex < count - 1 && FirstIndexY+top.Height < 0) {
						FirstIndexY+=top.Height;
						_TopIndex ++;
						if(_IsVirtualMode) top=OnGetItem(_TopIndex); else top=_Items[_TopIndex];
						while(!top.Visible && _TopIndex < count - 1) {
								_TopIndex ++;
								if(_IsVirtualMode) top=OnGetItem(_TopIndex); else top=_Items[_TopIndex];
						}
				}
			}
		} else {
				// At index 0 the loop stops, so FirstIndexY may stay positive until OnMouseUpSlide
				// pulls it back.
				while(_TopIndex > 0 && FirstIndexY > 0) {
						IItem previous=null;
						if(_IsVirtualMode) previous=OnGetItem(_TopIndex-1); else previous=_Items[_TopIndex-1];
						FirstIndexY-=previous.Height;
						_TopIndex--;
						// A hidden row takes no room, so its height is given back and the next row up
						// becomes the top.
						while(!previous.Visible) {
								FirstIndexY+=previous.Height;
								if(_TopIndex == 0) break;
								_TopIndex --;
								if(_IsVirtualMode) previous=OnGetItem(_TopIndex); else previous=_Items[_TopIndex];
								FirstIndexY-=previous.Height;
						}
				}
		}
		this.Invalidate();
    }
}
/// <summary>
/// Makes the item the first row with no offset; an item not in the list is ignored.
/// </summary>
public void ScrollInView(IItem Item) {
		if(_IsVirtualMode) throw new Exception("Cannot modify a virtual mod control");
    int index=_Items.IndexOf(Item);
    if(index < 0) return;
    _TopIndex=index;
    FirstIndexY=0;
    SlideValue=0;
    Render();
}
/// <summary>
/// Walks down from TopIndex adding visible heights until the row containing y. With FirstIndexY -20
/// and rows of 50, y 70 hits the second row (ends at 30, then 80). Taps below the last row pick the
/// last item.
/// </summary>
private void OnMouseUpTap(int x,int y) {
    if (ConstantTable.GetFlag(80)) {
		if(count==0) return;
		int i=TopIndex;
		IItem item=null;
		if(_IsVirtualMode) item=OnGetItem(i); else item=_Items[i];
		int nextRendering=FirstIndexY + item.Height;
		while(nextRendering <= y) {
				if(i>=count-1)break;
				i++;
				if(_IsVirtualMode) item=OnGetItem(i); else item=_Items[i];
				if(item.Visible)nextRendering+=item.Height;
		}
		_FocusedItem=item;
		if(OnItemFocused!=null)OnItemFocused(_FocusedItem);
		item.Click(new Point(x,y));
		this.Invalidate();
    }
}
/// <summary>
/// Nested counter; OnPaint draws nothing while it is positive, and EndUpdate repaints.
/// </summary>
public void BeginUpdate() {
     _IgnoreRender++;
}
int _IgnoreRender=0;
public void EndUpdate() {
     if(_IgnoreRender>0) _IgnoreRender--;
     Render();
}
/// <summary>
/// Calls from another thread are marshalled to the control's thread; EndInvoke blocks until that
/// run completes.
/// </summary>
private void Render() {
    if(InvokeRequired) {
      IAsyncResult r=BeginInvoke(new RenderInvoker(Render));
      EndInvoke(r);
      return;
    }
    this.Invalidate();
}
/// <summary>
/// All three handlers are required because every item read then goes through them; the list-based
/// methods throw afterwards.
/// </summary>
public void StartVirtualMode() {
		if(OnGetMaxHeight == null || OnGetItem==null || OnGetIndexOf==null) throw new NotImplementedException("Events not set");
		_IsVirtualMode=true;
		_TopIndex=0;
		FirstIndexY=0;
		ItemsBottomY=0;
		RenewInnerVariables();
		Render();
}
private delegate void RenderInvoker();
/// <summary>
/// One level of drill-down history: the parent list, its scroll position and its focused index.
/// </summary>
private class Slot {
public int FirstIndexY;
public int TopIndex;
public int ItemsBottomY;
public int FocusedIndex;
public List<IItem> Items;
}
public Bitmap IndicatorBitmap {
    get {
			return _IndicatorBitmap;
    }
    set {
			_IndicatorBitmap=value;
    }
}
public int TopIndex {
    get {
			return _TopIndex;
    }
    set {
			// No range check is made; the offset is reset so the item starts at the top edge.
			_TopIndex=value;
			SlideValue=0;
			FirstIndexY=0;
			Render();
    }
}
public bool ShowIndicator {
    get {
			return ShowIndicatorPar;
    }
    set {
			ShowIndicatorPar=value;
    }
}
public Color IndicatorColor {
    get {
			return IndicatorColorPar;
    }
    set {
			IndicatorColorPar=value;
    }
}
public List<IItem> Items {
    get {
			return this._Items;
    }
}
public Image Image {
    get {
			return _Image;
    }
    set {
			_Image=value;
    }
}

#region "Windows Mobile"
private void InitializeComponent()
{
    this.SuspendLayout();
    // 
    // SliderList
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    this.BackColor = System.Drawing.Color.Black;
    this.Name = "SliderList";
    this.ResumeLayout(false);

}
#endregion
}
}
