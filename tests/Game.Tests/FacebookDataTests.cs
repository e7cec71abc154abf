/*
 * Feeds FacebookData's static builders with comma-separated share items whose first field picks
 * one of four kinds. The tests check the opening of the feed text and its fixed closing line.
 */
using Xunit;

/* The texts and pictures a Facebook share posts for each kind of share item. */
public class FacebookDataTests
{
	/// <summary>
	/// Expected texts must match exactly at their start, including the two spaces before "complete"
	/// and the thousands commas.
	/// </summary>
	[Theory]
	[InlineData("1,200_001_00001,5", "Now you can play music together with [Coco]!")]
	[InlineData("2,2,200_001_00002,85,5,1", "[Charlie complete 85%]!")]
	[InlineData("3,3,101_001_00001,100,5,2", "[Travel of Wind  complete 100%]!")]
	[InlineData("4,101_001_00001,1234567,5,201_001_00012", "[Travel of Wind (Normal)] \"1,234,567\" You broke the highest score!")]
	[InlineData("4,101_001_00001,123456,5,201_001_00013", "[Travel of Wind (Hard)] \"123,456\" You broke")]
	public void FeedMessageNamesTheAchievement(string shareItem, string expected)
	{
		string message = FacebookData.SetFBFeedMsg(shareItem);

		Assert.StartsWith(expected, message);
		Assert.EndsWith("will be waiting for you!", message);
	}

	[Fact]
	public void EachShareKindHasItsOwnPicture()
	{
		string[] pictures = {
			FacebookData.SetFBPicture("1,200_001_00001,5"),
			FacebookData.SetFBPicture("1,200_001_00002,5"),
			FacebookData.SetFBPicture("2,1,200_001_00001,70,5,0"),
			FacebookData.SetFBPicture("2,3,200_001_00001,95,5,2"),
			FacebookData.SetFBPicture("3,1,101_001_00001,90,5,0"),
			FacebookData.SetFBPicture("3,2,101_001_00001,95,5,1"),
			FacebookData.SetFBPicture("4,101_001_00001,1000,5,201_001_00011"),
		};

		Assert.All(pictures, p => Assert.StartsWith("http://", p));
		// The set and the array have the same count only if all seven items get different picture
		// links; there are two items of each kind except the fourth.
		Assert.Equal(pictures.Length, new System.Collections.Generic.HashSet<string>(pictures).Count);
	}
}
