/*
 * Singleton that owns the active touch effects. AddEffect reuses a pooled effect that is not
 * currently active, or creates one and pools it, then initializes it and appends it to the active
 * list. Frame advances each effect and removes those that have expired; Draw paints them in list
 * order. The Remove methods drop active effects by surface, kind, component id or key, and the
 * removed effects stay pooled for later reuse.
 */
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;

using kairo.common.cfg;

namespace surface {

	
	public class TouchEffectManager
	{
		internal static TouchEffectManager instance_;
		
		public FastVector<TouchEffect> effects = new FastVector<TouchEffect>();
		
		/// <summary>
		/// The pool only grows; it holds every effect created so far, active or not.
		/// </summary>
		private FastVector<TouchEffect> effectsBuffer_ = new FastVector<TouchEffect>();
		
		private TouchEffectManager() {
		}
		
		public static TouchEffectManager GetInstance()
		{
			if (instance_ != null)
			{
				return instance_;
			}
			instance_ = new TouchEffectManager();
			return instance_;
		}

		public void  Add(TouchEffect effect)
		{
			effects.Add(effect);
		}

		public void  Frame()
		{
			// Iterating backwards keeps removal by index from skipping the next element.
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				bool  kill = effects.ElementAt(i).Frame();
				
				if (kill)
				{
					effects.RemoveElementAt(i);
				}
			}
		}

		public void  Draw(Graphics g)
		{
			for (int i = 0; i < effects.Size(); ++i)
			{
				// A failure in one effect is logged when PRINT is set, and the remaining effects
				// are still drawn.
				try
				{
					effects.ElementAt(i).Draw(g);
				}
				catch (System.Exception e)
				{
					if (Config.PRINT)
					Log.Info(e);
				}
			}
		}
		
		public void  Clear()
		{
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				RemoveEffect(i);
			}
			
			effects.RemoveAllElementsKeep();
		}

		public void  RemoveEffect(TouchEffect effect)
		{
			effects.RemoveElement(effect);
		}

		public void  RemoveEffect(int index)
		{
			effects.RemoveElementAt(index);
		}
		
		public void  RemoveSurface(SurfaceBase surface)
		{
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				if (effects.ElementAt(i).surface_ == surface)
				{
					RemoveEffect(i);
				}
			}
		}
		
		public void  RemoveId(int id)
		{
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				if (effects.ElementAt(i).id_ == id)
				{
					RemoveEffect(i);
				}
			}
		}

		public void  RemoveComponentId(SurfaceBase surface, int componentId)
		{
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				TouchEffect effect = effects.ElementAt(i);
				
				if (effect.surface_ == surface && TouchComponent.GetId(effect.key_) == componentId)
				{
					RemoveEffect(i);
				}
			}
		}

		public void  RemoveComponentKey(SurfaceBase surface, long componentKey)
		{
			for (int i = effects.Size() - 1; i >= 0; --i)
			{
				TouchEffect effect = effects.ElementAt(i);
				
				if (effect.surface_ == surface && effect.key_ == componentKey)
				{
					RemoveEffect(i);
				}
			}
		}

		public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component)
		{
			return AddEffect(surface, id, x, y, component, null);
		}
		
		public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent component, object arg)
		{
			TouchEffect effect = null;
			
			// A pooled effect is free when it is not in the active list; the first free one found
			// is reused.
			for (int i = 0; i < effectsBuffer_.Size(); ++i)
			{
				TouchEffect compEffect = effectsBuffer_.ElementAt(i);
				
				if (effects.Contains(compEffect))
				{
					continue;
				}
				
				effect = compEffect;
				
				break;
			}
			
			if (effect == null)
			{
				effectsBuffer_.Add(effect = new TouchEffect());
			}
			
			effect.Init(surface, id, x, y, component, arg);
			
			Add(effect);
			
			return effect;
		}
	}

}
