// STAND-IN for Microsoft Agent (AgentObjects, the Agent control's COM library), a Windows host that
// Mono can't load. Only what Form1's Help > Show Me How calls: the character prints each line it
// speaks to standard output ("Merlin: ...") and does nothing else.
using System;

namespace AgentObjects
{
	public interface IAgentCtlCharacterEx
	{
		void Show(bool Fast);
		void Play(string Animation);
		void Speak(string Text, string Url);
		void Hide(bool Fast);
	}

	public class AgentClass
	{
		private bool connected;
		private AgentCharacters characters = new AgentCharacters();

		public bool Connected
		{
			get { return connected; }
			set { connected = value; }
		}

		public AgentCharacters Characters
		{
			get { return characters; }
		}
	}

	public class AgentCharacters
	{
		private System.Collections.Generic.Dictionary<string, IAgentCtlCharacterEx> loaded = new System.Collections.Generic.Dictionary<string, IAgentCtlCharacterEx>();

		public void Load(string CharacterID, string LoadKey)
		{
			loaded[CharacterID] = new AgentCharacter(CharacterID);
		}

		public IAgentCtlCharacterEx Character(string CharacterID)
		{
			return loaded[CharacterID];
		}
	}

	public class AgentCharacter : IAgentCtlCharacterEx
	{
		private string name;

		public AgentCharacter(string Name)
		{
			name = Name;
		}

		public void Show(bool Fast)
		{
		}

		public void Play(string Animation)
		{
		}

		public void Speak(string Text, string Url)
		{
			Console.WriteLine(name + ": " + Text);
		}

		public void Hide(bool Fast)
		{
		}
	}
}
