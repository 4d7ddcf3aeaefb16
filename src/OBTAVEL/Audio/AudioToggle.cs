/*
 * Toggle bound to a sound or vibration setting, where on means muted or vibration off. OnEnable
 * reads the current state into the toggle and user changes write it back; the Music toggle, and
 * the Vibro toggle on platforms without vibration, deactivate themselves in Awake.
 */
namespace OBTAVEL.Audio
{
	[UnityEngine.AddComponentMenu("Audio/Audio Toggle", 100)]
	public class AudioToggle : OBTAVEL.ToggleButton
	{
		public enum Toggles : int { Music, Sounds, Vibro }

		public Toggles ToggleType;

		private bool active = false;

		protected override void Awake()
		{
			if (ToggleType == Toggles.Music || (ToggleType == Toggles.Vibro && !Vibration.IsAllowPlatform(UnityEngine.Application.platform)))
			{
				// Returning here skips base.Awake for hidden toggles.
				gameObject.SetActive(false);
				return;
			}

			base.Awake();
		}

		private void OnEnable()
		{
			SetValues();
		}

		private void SetValues()
		{
			// active stays false while SetToggle runs, so OnValueChanged ignores the programmatic
			// update and writes nothing back.
			active = false;

			bool val = false;
			switch (ToggleType)
			{
				case Toggles.Music: val = AudioController.GetGroup(StreamGroup.MUSIC).IsMuted(); break;
				case Toggles.Sounds: val = AudioController.GetGroup(StreamGroup.FX).IsMuted(); break;
				case Toggles.Vibro: val = !Vibration.IsEnabled(); break;
			}

			SetToggle(val);
			active = true;
		}

		protected override void OnValueChanged(bool param)
		{
			if (active)
			{
				switch (ToggleType)
				{
					case Toggles.Sounds: AudioControllerBase.MuteAllStreams(param, true); break;
					case Toggles.Vibro: Vibration.SetEnabled(!param, true); break;
				}
			}
		}
	}
}
