// Stand-in for the engine's scene files: the Growth scene, built in code.
using UnityEngine;

namespace Scene
{
	public static class GrowthScene
	{
		public static void Build()
		{
			GameObject root = Common.Root(Scenes.Growth);

			// the story: the boss (or the police woman) and the detective slide in turn, the text box types the lines
			GrowthSceneController story = Make.Child<GrowthSceneController>(root, "GrowthScene");
			GameObject sub = Character(story.gameObject, "SubCharacter", GrowthCharacterAnimation.Tag.SubCharacter, -640f, -120f);
			GameObject main = Character(story.gameObject, "MainCharacter", GrowthCharacterAnimation.Tag.MainCharacter, 640f, 120f);
			Make.Set(story, "subCharacter", sub.GetComponent<GrowthCharacterAnimation>());
			Make.Set(story, "mainCharacter", main.GetComponent<GrowthCharacterAnimation>());
			Make.Set(story, "subCharacterSprite", sub.GetComponent<UI2DSprite>());
			Make.Set(story, "mainCharacterSprite", main.GetComponent<UI2DSprite>());
			story.textBoxObj = Make.Hidden("TextBox", story.gameObject);
			UILabel textMessage = Make.Label(story.textBoxObj, "TextMessage");
			Make.Set(story, "textMessage", textMessage);
			TypewriterEffect typewriter = textMessage.gameObject.AddComponent<TypewriterEffect>();
			typewriter.enabled = false;
			Make.Set(story, "typewriterEffect", typewriter);
			story.arrowObj = Make.Node("Arrow", story.textBoxObj);
			Make.Trigger(story.gameObject, "StoryWindow", story.TapWindow);

			// the result: the nickname, tappable once its animation and jingle have ended
			story.growUpResultScene = Make.Hidden("GrowthResultScene", root);
			GrowthResultSceneController result = story.growUpResultScene.AddComponent<GrowthResultSceneController>();
			Animator animator = story.growUpResultScene.AddComponent<Animator>();
			animator.AddTimedState("OnCompleteAnimation", 1.5f);
			Make.Set(result, "levelUpResultSceneAnimation", animator);
			Make.Set(result, "characterSprite", Make.Child<UI2DSprite>(story.growUpResultScene, "CharacterSprite"));
			Make.Set(result, "characterNameLabel", Make.Label(story.growUpResultScene, "CharacterNameLabel"));
			Make.Trigger(story.growUpResultScene, "ResultWindow", result.TapWindow);
		}

		// A character sprite that slides between startPosition (off screen, where it stands) and goalPosition, fading with its TweenAlpha.
		static GameObject Character(GameObject parent, string name, GrowthCharacterAnimation.Tag tag, float start, float goal)
		{
			GameObject go = Make.Node(name, parent);
			go.transform.localPosition = new Vector3(start, 0f, 0f);
			go.AddComponent<UI2DSprite>();
			TweenAlpha fade = go.AddComponent<TweenAlpha>();
			fade.enabled = false;
			GrowthCharacterAnimation character = go.AddComponent<GrowthCharacterAnimation>();
			character.tag = tag;
			Make.Set(character, "startPosition", start);
			Make.Set(character, "goalPosition", goal);
			Make.Set(character, "tweenAlpha", fade);
			return go;
		}
	}
}
