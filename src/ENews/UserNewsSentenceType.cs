/*
 * The kinds of digest sentence; UserNewsSentenceFabric maps each one to its writer.
 */
namespace Common.ENews
{
	public enum UserNewsSentenceType
	{
		Movie,
		CinemaActor,
		Tag
	}
}
