/*
 * Names the content categories an attribution item can be tagged with, grouped by prefix into
 * commerce, game, media and text families, plus OTHER for anything outside them.
 */
using UnityEngine;

public enum BranchContentSchema
{
	COMMERCE_AUCTION,  			//	An auction for a product or an item.
	COMMERCE_BUSINESS, 			//	A business entity.
	COMMERCE_OTHER, 				//	Any other entity related to commerce.
	COMMERCE_PRODUCT, 			//	An product.
	COMMERCE_RESTAURANT, 		//	A restaurant or a dining establishment.
	COMMERCE_SERVICE, 			//	A service like pedicure or a banking service.
	COMMERCE_TRAVEL_FLIGHT,		//	Information about a flight.
	COMMERCE_TRAVEL_HOTEL,		//	Information about a hotel.
	COMMERCE_TRAVEL_OTHER,		//	Information about another location that a user may travel to.
	GAME_STATE, 					//	A saved game or state in a game. For example, a level reached in a video game.
	MEDIA_IMAGE, 				//	An image file.
	MEDIA_MIXED, 				//	A file that contains multiple media types within it. For example, a PowerPoint presentation.
	MEDIA_MUSIC, 				//	An audio file.
	MEDIA_OTHER, 				//	Any other media type whether video, audio or text.
	MEDIA_VIDEO, 				//	A video file.
	OTHER, 						//	Any other content type entirely.
	TEXT_ARTICLE, 				// 	An article, for example from a news site.
	TEXT_BLOG, 					// 	A blog post.
	TEXT_OTHER, 					// 	Any other plain text content.
	TEXT_RECIPE, 				// 	A recipe.
	TEXT_REVIEW, 				// 	A review, for instance of a product.
	TEXT_SEARCH_RESULTS, 		// 	A page of search results; a page resulting from a search query.
	TEXT_STORY, 					// 	A story,.
	TEXT_TECHNICAL_DOC,			//	A technical document like a manual.
	/// <summary>
	/// NONE has no description, unlike OTHER. Members are numbered by position from zero, so
	/// inserting one shifts every later value.
	/// </summary>
	NONE
}
