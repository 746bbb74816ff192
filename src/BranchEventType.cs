/*
 * Names the commerce, content and progress events reported for attribution, numbered by position
 * from zero.
 */
using UnityEngine;

public enum BranchEventType
{
	ADD_TO_CART,
	ADD_TO_WISHLIST,
	VIEW_CART,
	INITIATE_PURCHASE,
	ADD_PAYMENT_INFO,
	PURCHASE,
	SPEND_CREDITS,
	SEARCH,
	VIEW_ITEM,
	VIEW_ITEMS,
	RATE,
	SHARE,
	COMPLETE_REGISTRATION,
	COMPLETE_TUTORIAL,
	ACHIEVE_LEVEL,
	UNLOCK_ACHIEVEMENT
}
