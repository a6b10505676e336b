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
			GrowthSceneController story = Scene.Build.Child<GrowthSceneController>(root, "GrowthScene");
			GameObject sub = Character(story.gameObject, "SubCharacter", GrowthCharacterAnimation.Tag.SubCharacter, -640f, -120f);
			GameObject main = Character(story.gameObject, "MainCharacter", GrowthCharacterAnimation.Tag.MainCharacter, 640f, 120f);
			Scene.Build.Set(story, "subCharacter", sub.GetComponent<GrowthCharacterAnimation>());
			Scene.Build.Set(story, "mainCharacter", main.GetComponent<GrowthCharacterAnimation>());
			Scene.Build.Set(story, "subCharacterSprite", sub.GetComponent<UI2DSprite>());
			Scene.Build.Set(story, "mainCharacterSprite", main.GetComponent<UI2DSprite>());
			story.textBoxObj = Scene.Build.Hidden("TextBox", story.gameObject);
			UILabel textMessage = Scene.Build.Label(story.textBoxObj, "TextMessage");
			Scene.Build.Set(story, "textMessage", textMessage);
			TypewriterEffect typewriter = textMessage.gameObject.AddComponent<TypewriterEffect>();
			typewriter.enabled = false;
			Scene.Build.Set(story, "typewriterEffect", typewriter);
			story.arrowObj = Scene.Build.Node("Arrow", story.textBoxObj);
			Scene.Build.Trigger(story.gameObject, "StoryWindow", story.TapWindow);

			// the result: the nickname, tappable once its animation and jingle have ended
			story.growUpResultScene = Scene.Build.Hidden("GrowthResultScene", root);
			GrowthResultSceneController result = story.growUpResultScene.AddComponent<GrowthResultSceneController>();
			Animator animator = story.growUpResultScene.AddComponent<Animator>();
			animator.AddTimedState("OnCompleteAnimation", 1.5f);
			Scene.Build.Set(result, "levelUpResultSceneAnimation", animator);
			Scene.Build.Set(result, "characterSprite", Scene.Build.Child<UI2DSprite>(story.growUpResultScene, "CharacterSprite"));
			Scene.Build.Set(result, "characterNameLabel", Scene.Build.Label(story.growUpResultScene, "CharacterNameLabel"));
			Scene.Build.Set(result, "templateLabel", Scene.Build.Label(story.growUpResultScene, "TemplateLabel", "昇進！"));
			Scene.Build.Trigger(story.growUpResultScene, "ResultWindow", result.TapWindow);
		}

		// A character sprite that slides between startPosition (off screen, where it stands) and goalPosition, fading with its TweenAlpha.
		static GameObject Character(GameObject parent, string name, GrowthCharacterAnimation.Tag tag, float start, float goal)
		{
			GameObject go = Scene.Build.Node(name, parent);
			go.transform.localPosition = new Vector3(start, 0f, 0f);
			go.AddComponent<UI2DSprite>();
			TweenAlpha fade = go.AddComponent<TweenAlpha>();
			fade.enabled = false;
			GrowthCharacterAnimation character = go.AddComponent<GrowthCharacterAnimation>();
			character.tag = tag;
			Scene.Build.Set(character, "startPosition", start);
			Scene.Build.Set(character, "goalPosition", goal);
			Scene.Build.Set(character, "tweenAlpha", fade);
			return go;
		}
	}
}
