/*
 * Keeps one static table that maps 64-bit keys to arrays of typed delegates, and uses it to give
 * animation and trigger property objects the callbacks they run against Unity objects. Each
 * delegate wraps a single member of one concrete type: a getter and setter pair for a value that
 * can be animated, or one call for a method that a trigger fires. Each accessor takes its target
 * as UnityEngine.Object, tests it against null with Unity's overloaded equality, and then casts it
 * with "as" to the one type it serves. The Configure methods read a property's TargetHash, look
 * the entry up, and cast the stored delegates back to the generic types the property expects. The
 * table is filled once, in the static initializer, and nothing in the class writes to it
 * afterwards, so every key a property carries must already be in the table when it is configured.
 */
using System;
using System.Collections.Generic;

namespace Bradalia.Raven.Compiler
{
	/// <summary>
	/// Holds no instance state: every member is static and shares the single table below, so
	/// callers use the class only through its static lookup and Configure methods.
	/// </summary>
	public class PropertyReflectionCompiledOutput
	{
		/// <summary>
		/// Each value array has one of two shapes: two entries, a RavenPropertyGetter&lt;T&gt; at
		/// index 0 and a RavenPropertySetter&lt;T&gt; of the same T at index 1, for animatable
		/// values; or one entry, a RavenFunctionCall with zero to two type arguments, for invocable
		/// methods. The Configure methods depend on these positions and types. A getter and setter
		/// in the wrong order, or a type argument that differs from the property's own, makes their
		/// casts throw InvalidCastException. A duplicate key makes the initializer throw
		/// ArgumentException on first use of the class, and that reaches callers as
		/// TypeInitializationException.
		/// </summary>
		private static readonly Dictionary<ulong, Delegate[]> s_FunctionJumpTable = new Dictionary<ulong, Delegate[]>
		{
			{
				7952355373492489340uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_7952355373492489340),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_7952355373492489340)
				}
			},
			{
				7835994525980598727uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7835994525980598727)
				}
			},
			{
				17890732708694817339uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_17890732708694817339),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_17890732708694817339)
				}
			},
			{
				14147186446704196843uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_14147186446704196843),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_14147186446704196843)
				}
			},
			{
				3183042420318596258uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_3183042420318596258),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_3183042420318596258)
				}
			},
			{
				3971334896386457419uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_3971334896386457419),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_3971334896386457419)
				}
			},
			{
				2660175540469451554uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_2660175540469451554)
				}
			},
			{
				8219348532649814936uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_8219348532649814936),
					new RavenPropertySetter<float>(SetValue_8219348532649814936)
				}
			},
			{
				4088897431651749525uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_4088897431651749525),
					new RavenPropertySetter<float>(SetValue_4088897431651749525)
				}
			},
			{
				10667836944861224910uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Material>(GetValue_10667836944861224910),
					new RavenPropertySetter<UnityEngine.Material>(SetValue_10667836944861224910)
				}
			},
			{
				9992531200843247606uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_9992531200843247606)
				}
			},
			{
				15166002318763763605uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_15166002318763763605)
				}
			},
			{
				17733227803270186318uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_17733227803270186318),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_17733227803270186318)
				}
			},
			{
				8629492074281725391uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool, bool>(CallFunction_8629492074281725391)
				}
			},
			{
				17897078767065309686uL,
				new Delegate[]
				{
					new RavenFunctionCall<string, bool>(CallFunction_17897078767065309686)
				}
			},
			{
				13971388311876519915uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13971388311876519915)
				}
			},
			{
				11791922794743184528uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_11791922794743184528)
				}
			},
			{
				2304899483573520025uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Material>(GetValue_2304899483573520025),
					new RavenPropertySetter<UnityEngine.Material>(SetValue_2304899483573520025)
				}
			},
			{
				12514272272754695360uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12514272272754695360)
				}
			},
			{
				5141068077244211876uL,
				new Delegate[]
				{
					new RavenFunctionCall<object>(CallFunction_5141068077244211876)
				}
			},
			{
				10625774802725675592uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector2>(GetValue_10625774802725675592),
					new RavenPropertySetter<UnityEngine.Vector2>(SetValue_10625774802725675592)
				}
			},
			{
				7671249196427122430uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7671249196427122430)
				}
			},
			{
				3335483032826397537uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_3335483032826397537)
				}
			},
			{
				8234174496285460993uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8234174496285460993)
				}
			},
			{
				8818403389644477683uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8818403389644477683)
				}
			},
			{
				8220030709309699819uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_8220030709309699819),
					new RavenPropertySetter<bool>(SetValue_8220030709309699819)
				}
			},
			{
				8500393072989325128uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_8500393072989325128),
					new RavenPropertySetter<float>(SetValue_8500393072989325128)
				}
			},
			{
				2012655115902049287uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_2012655115902049287)
				}
			},
			{
				1618572609415258105uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_1618572609415258105)
				}
			},
			{
				15928125501611797074uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_15928125501611797074)
				}
			},
			{
				1016943501186880145uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_1016943501186880145)
				}
			},
			{
				14161612843997712646uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector2>(GetValue_14161612843997712646),
					new RavenPropertySetter<UnityEngine.Vector2>(SetValue_14161612843997712646)
				}
			},
			{
				4075756878527299362uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4075756878527299362)
				}
			},
			{
				15929824821636002469uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_15929824821636002469),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_15929824821636002469)
				}
			},
			{
				16899892407691550664uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector2>(GetValue_16899892407691550664),
					new RavenPropertySetter<UnityEngine.Vector2>(SetValue_16899892407691550664)
				}
			},
			{
				17023675366793612215uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17023675366793612215)
				}
			},
			{
				5628300470491142035uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_5628300470491142035)
				}
			},
			{
				5592812961462385035uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Quaternion>(GetValue_5592812961462385035),
					new RavenPropertySetter<UnityEngine.Quaternion>(SetValue_5592812961462385035)
				}
			},
			{
				17504357195213212164uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17504357195213212164)
				}
			},
			{
				12386732771739002045uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12386732771739002045)
				}
			},
			{
				12902275598954961809uL,
				new Delegate[]
				{
					new RavenFunctionCall<Type>(CallFunction_12902275598954961809)
				}
			},
			{
				16525162276473157532uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_16525162276473157532)
				}
			},
			{
				4193399187630348638uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_4193399187630348638),
					new RavenPropertySetter<bool>(SetValue_4193399187630348638)
				}
			},
			{
				410168175836504990uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_410168175836504990)
				}
			},
			{
				12205218930511402984uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12205218930511402984)
				}
			},
			{
				14437989993342758931uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14437989993342758931)
				}
			},
			{
				12729923568401885079uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12729923568401885079)
				}
			},
			{
				3229170485394864652uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_3229170485394864652),
					new RavenPropertySetter<bool>(SetValue_3229170485394864652)
				}
			},
			{
				10107923399843783420uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_10107923399843783420)
				}
			},
			{
				1925383123338488662uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_1925383123338488662)
				}
			},
			{
				290658671417491083uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_290658671417491083)
				}
			},
			{
				7664292395229679303uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_7664292395229679303)
				}
			},
			{
				16376190169633037129uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_16376190169633037129)
				}
			},
			{
				16068505316486661617uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_16068505316486661617),
					new RavenPropertySetter<bool>(SetValue_16068505316486661617)
				}
			},
			{
				730608609148108122uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_730608609148108122),
					new RavenPropertySetter<bool>(SetValue_730608609148108122)
				}
			},
			{
				2001662098534125013uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_2001662098534125013),
					new RavenPropertySetter<bool>(SetValue_2001662098534125013)
				}
			},
			{
				12496854262268964062uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12496854262268964062)
				}
			},
			{
				13764499996113691867uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_13764499996113691867),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_13764499996113691867)
				}
			},
			{
				18321370199984207911uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_18321370199984207911)
				}
			},
			{
				17025633991104686911uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_17025633991104686911),
					new RavenPropertySetter<bool>(SetValue_17025633991104686911)
				}
			},
			{
				4288456447717561697uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4288456447717561697)
				}
			},
			{
				6023186108138160927uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_6023186108138160927)
				}
			},
			{
				10074178364892344879uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_10074178364892344879),
					new RavenPropertySetter<bool>(SetValue_10074178364892344879)
				}
			},
			{
				15937837349049480078uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_15937837349049480078),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_15937837349049480078)
				}
			},
			{
				5457831589185769574uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_5457831589185769574)
				}
			},
			{
				10806082006928211468uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10806082006928211468)
				}
			},
			{
				10999293558134238467uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10999293558134238467)
				}
			},
			{
				15278198222925380304uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_15278198222925380304)
				}
			},
			{
				13847117802797034305uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_13847117802797034305),
					new RavenPropertySetter<bool>(SetValue_13847117802797034305)
				}
			},
			{
				17282119121271705495uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_17282119121271705495),
					new RavenPropertySetter<bool>(SetValue_17282119121271705495)
				}
			},
			{
				14179220496632372864uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14179220496632372864)
				}
			},
			{
				3997102384630555029uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_3997102384630555029)
				}
			},
			{
				4537452250769091807uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4537452250769091807)
				}
			},
			{
				8035874937492100509uL,
				new Delegate[]
				{
					new RavenFunctionCall<string>(CallFunction_8035874937492100509)
				}
			},
			{
				12004958855305717121uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12004958855305717121)
				}
			},
			{
				7745239463804530780uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7745239463804530780)
				}
			},
			{
				7229803967651348068uL,
				new Delegate[]
				{
					new RavenPropertyGetter<int>(GetValue_7229803967651348068),
					new RavenPropertySetter<int>(SetValue_7229803967651348068)
				}
			},
			{
				314691622037030644uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_314691622037030644)
				}
			},
			{
				4178673538537577490uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4178673538537577490)
				}
			},
			{
				10397929002399725824uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_10397929002399725824),
					new RavenPropertySetter<float>(SetValue_10397929002399725824)
				}
			},
			{
				10566990837940082093uL,
				new Delegate[]
				{
					new RavenFunctionCall<RavenSequence>(CallFunction_10566990837940082093)
				}
			},
			{
				6238891556843887023uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_6238891556843887023)
				}
			},
			{
				8364019432143712490uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_8364019432143712490)
				}
			},
			{
				10928347880737877599uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10928347880737877599)
				}
			},
			{
				9789411972336535312uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector3>(GetValue_9789411972336535312),
					new RavenPropertySetter<UnityEngine.Vector3>(SetValue_9789411972336535312)
				}
			},
			{
				3270195163536856449uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_3270195163536856449)
				}
			},
			{
				12746997988936791675uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12746997988936791675)
				}
			},
			{
				16197086654091033344uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_16197086654091033344)
				}
			},
			{
				3967905496978797361uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_3967905496978797361)
				}
			},
			{
				12248010701791289325uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12248010701791289325)
				}
			},
			{
				843629995813398299uL,
				new Delegate[]
				{
					new RavenPropertyGetter<int>(GetValue_843629995813398299),
					new RavenPropertySetter<int>(SetValue_843629995813398299)
				}
			},
			{
				2945381165300447514uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_2945381165300447514)
				}
			},
			{
				7275025942043284629uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7275025942043284629)
				}
			},
			{
				3860697367058392676uL,
				new Delegate[]
				{
					new RavenFunctionCall<string, object>(CallFunction_3860697367058392676)
				}
			},
			{
				13032603946362811248uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13032603946362811248)
				}
			},
			{
				4193833603929897589uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4193833603929897589)
				}
			},
			{
				7266155385200890984uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_7266155385200890984)
				}
			},
			{
				6466822093305656967uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_6466822093305656967),
					new RavenPropertySetter<bool>(SetValue_6466822093305656967)
				}
			},
			{
				17960708009883994886uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17960708009883994886)
				}
			},
			{
				1872963785265865809uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_1872963785265865809)
				}
			},
			{
				17046199544770358119uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_17046199544770358119)
				}
			},
			{
				1395447248837355928uL,
				new Delegate[]
				{
					new RavenPropertyGetter<int>(GetValue_1395447248837355928),
					new RavenPropertySetter<int>(SetValue_1395447248837355928)
				}
			},
			{
				9270273853835696530uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_9270273853835696530)
				}
			},
			{
				12674919575520743070uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12674919575520743070)
				}
			},
			{
				13137261006010036916uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13137261006010036916)
				}
			},
			{
				491543461481337618uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_491543461481337618),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_491543461481337618)
				}
			},
			{
				11608174774742822891uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_11608174774742822891),
					new RavenPropertySetter<float>(SetValue_11608174774742822891)
				}
			},
			{
				15959076591023847101uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_15959076591023847101),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_15959076591023847101)
				}
			},
			{
				6830663084047848755uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Color>(GetValue_6830663084047848755),
					new RavenPropertySetter<UnityEngine.Color>(SetValue_6830663084047848755)
				}
			},
			{
				8839323352337976011uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8839323352337976011)
				}
			},
			{
				9781558195495440185uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_9781558195495440185)
				}
			},
			{
				6780131369628111041uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_6780131369628111041)
				}
			},
			{
				3621560689351294726uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_3621560689351294726)
				}
			},
			{
				14100661420983173833uL,
				new Delegate[]
				{
					new RavenFunctionCall<float>(CallFunction_14100661420983173833)
				}
			},
			{
				10443840758559169937uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Material>(GetValue_10443840758559169937),
					new RavenPropertySetter<UnityEngine.Material>(SetValue_10443840758559169937)
				}
			},
			{
				12662014306893647587uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_12662014306893647587)
				}
			},
			{
				611168405178133650uL,
				new Delegate[]
				{
					new RavenPropertyGetter<int>(GetValue_611168405178133650),
					new RavenPropertySetter<int>(SetValue_611168405178133650)
				}
			},
			{
				13313252873267554168uL,
				new Delegate[]
				{
					new RavenPropertyGetter<double>(GetValue_13313252873267554168),
					new RavenPropertySetter<double>(SetValue_13313252873267554168)
				}
			},
			{
				14106772256464843051uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_14106772256464843051)
				}
			},
			{
				6290033300690087056uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_6290033300690087056)
				}
			},
			{
				14059433680539457108uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14059433680539457108)
				}
			},
			{
				7790604795484203297uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7790604795484203297)
				}
			},
			{
				15453107876477070491uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_15453107876477070491)
				}
			},
			{
				5892350586843056006uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_5892350586843056006)
				}
			},
			{
				5166500710321674144uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_5166500710321674144)
				}
			},
			{
				2035140862754280064uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_2035140862754280064)
				}
			},
			{
				1707352278445914985uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_1707352278445914985)
				}
			},
			{
				13182199174146677973uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13182199174146677973)
				}
			},
			{
				16788771074642140811uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_16788771074642140811)
				}
			},
			{
				17860216091179522019uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17860216091179522019)
				}
			},
			{
				18228988301165062766uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_18228988301165062766),
					new RavenPropertySetter<float>(SetValue_18228988301165062766)
				}
			},
			{
				2344844915486188139uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_2344844915486188139),
					new RavenPropertySetter<bool>(SetValue_2344844915486188139)
				}
			},
			{
				9651427372599131098uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_9651427372599131098)
				}
			},
			{
				14185328889402840715uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_14185328889402840715),
					new RavenPropertySetter<bool>(SetValue_14185328889402840715)
				}
			},
			{
				8907843827438828201uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8907843827438828201)
				}
			},
			{
				16232246645695518602uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_16232246645695518602),
					new RavenPropertySetter<float>(SetValue_16232246645695518602)
				}
			},
			{
				13599644339408743124uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13599644339408743124)
				}
			},
			{
				1892231809741104650uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_1892231809741104650)
				}
			},
			{
				7613135824527226867uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_7613135824527226867),
					new RavenPropertySetter<float>(SetValue_7613135824527226867)
				}
			},
			{
				4511081647608046966uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_4511081647608046966),
					new RavenPropertySetter<float>(SetValue_4511081647608046966)
				}
			},
			{
				2853312393629840404uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_2853312393629840404),
					new RavenPropertySetter<float>(SetValue_2853312393629840404)
				}
			},
			{
				15924025882778093969uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_15924025882778093969),
					new RavenPropertySetter<bool>(SetValue_15924025882778093969)
				}
			},
			{
				14989081494882069974uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14989081494882069974)
				}
			},
			{
				580306986595299362uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_580306986595299362)
				}
			},
			{
				11700665948306519862uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_11700665948306519862)
				}
			},
			{
				6561686341776314898uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Vector2>(GetValue_6561686341776314898),
					new RavenPropertySetter<UnityEngine.Vector2>(SetValue_6561686341776314898)
				}
			},
			{
				3544640411369004141uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_3544640411369004141),
					new RavenPropertySetter<float>(SetValue_3544640411369004141)
				}
			},
			{
				18144166510503500939uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_18144166510503500939)
				}
			},
			{
				8894703465301925886uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8894703465301925886)
				}
			},
			{
				1141463074740720335uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_1141463074740720335)
				}
			},
			{
				12689762538020598539uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12689762538020598539)
				}
			},
			{
				4571956182268876401uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_4571956182268876401)
				}
			},
			{
				8576743186134876442uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8576743186134876442)
				}
			},
			{
				1061606621643420546uL,
				new Delegate[]
				{
					new RavenFunctionCall<string>(CallFunction_1061606621643420546)
				}
			},
			{
				17773293142548421900uL,
				new Delegate[]
				{
					new RavenPropertyGetter<int>(GetValue_17773293142548421900),
					new RavenPropertySetter<int>(SetValue_17773293142548421900)
				}
			},
			{
				6557349259031768836uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_6557349259031768836),
					new RavenPropertySetter<float>(SetValue_6557349259031768836)
				}
			},
			{
				16185184326202581950uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool, bool>(CallFunction_16185184326202581950)
				}
			},
			{
				10109256059489392596uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10109256059489392596)
				}
			},
			{
				16229834814628557458uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_16229834814628557458)
				}
			},
			{
				15587216855670047786uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_15587216855670047786)
				}
			},
			{
				15066455295590044769uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_15066455295590044769)
				}
			},
			{
				2469521533133497479uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_2469521533133497479)
				}
			},
			{
				14621572733954023633uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14621572733954023633)
				}
			},
			{
				1079127885635036986uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_1079127885635036986)
				}
			},
			{
				2776281815155036435uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_2776281815155036435)
				}
			},
			{
				13152685113446258008uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_13152685113446258008)
				}
			},
			{
				13134276745195926740uL,
				new Delegate[]
				{
					new RavenPropertyGetter<float>(GetValue_13134276745195926740),
					new RavenPropertySetter<float>(SetValue_13134276745195926740)
				}
			},
			{
				9722443584539950643uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_9722443584539950643)
				}
			},
			{
				15310434180852309258uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_15310434180852309258),
					new RavenPropertySetter<bool>(SetValue_15310434180852309258)
				}
			},
			{
				18436556457372396735uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_18436556457372396735)
				}
			},
			{
				8271552125157315447uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8271552125157315447)
				}
			},
			{
				3662055055852448422uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_3662055055852448422)
				}
			},
			{
				5591797567401190707uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_5591797567401190707)
				}
			},
			{
				9717069165151656158uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_9717069165151656158)
				}
			},
			{
				10977174360502443073uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10977174360502443073)
				}
			},
			{
				17953955577057115038uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17953955577057115038)
				}
			},
			{
				5617102032313514733uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_5617102032313514733)
				}
			},
			{
				12643341298402058826uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_12643341298402058826)
				}
			},
			{
				3992940913782145574uL,
				new Delegate[]
				{
					new RavenFunctionCall<Type>(CallFunction_3992940913782145574)
				}
			},
			{
				2831829333634005259uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_2831829333634005259)
				}
			},
			{
				13711868546742489725uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13711868546742489725)
				}
			},
			{
				14417306741800442541uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_14417306741800442541)
				}
			},
			{
				10916040251801022109uL,
				new Delegate[]
				{
					new RavenFunctionCall<UnityEngine.Vector3>(CallFunction_10916040251801022109)
				}
			},
			{
				13659031635753934349uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_13659031635753934349)
				}
			},
			{
				8861898105657571821uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_8861898105657571821)
				}
			},
			{
				16137895542844539008uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_16137895542844539008)
				}
			},
			{
				12718366747023489845uL,
				new Delegate[]
				{
					new RavenPropertyGetter<UnityEngine.Quaternion>(GetValue_12718366747023489845),
					new RavenPropertySetter<UnityEngine.Quaternion>(SetValue_12718366747023489845)
				}
			},
			{
				7734042699323998039uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool, bool>(CallFunction_7734042699323998039)
				}
			},
			{
				13333778454123331535uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_13333778454123331535)
				}
			},
			{
				4862856214682289714uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_4862856214682289714)
				}
			},
			{
				7503644143088785454uL,
				new Delegate[]
				{
					new RavenFunctionCall<bool>(CallFunction_7503644143088785454)
				}
			},
			{
				11484616202543888540uL,
				new Delegate[]
				{
					new RavenFunctionCall<int>(CallFunction_11484616202543888540)
				}
			},
			{
				5649787885636221660uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_5649787885636221660)
				}
			},
			{
				18316464319324266662uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_18316464319324266662)
				}
			},
			{
				297997005557661877uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_297997005557661877)
				}
			},
			{
				10915146635835708269uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_10915146635835708269)
				}
			},
			{
				14105109308700142930uL,
				new Delegate[]
				{
					new RavenPropertyGetter<bool>(GetValue_14105109308700142930),
					new RavenPropertySetter<bool>(SetValue_14105109308700142930)
				}
			},
			{
				17428744471839488645uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_17428744471839488645)
				}
			},
			{
				6537678445218368696uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_6537678445218368696)
				}
			},
			{
				7200129543525509254uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_7200129543525509254)
				}
			},
			{
				191140124028180291uL,
				new Delegate[]
				{
					new RavenFunctionCall(CallFunction_191140124028180291)
				}
			}
		};

		/// <summary>
		/// Reads localScale, the scale relative to the parent, so a child of a parent scaled by 2
		/// that reads (1,1,1) still appears twice as large in the world.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_7952355373492489340(UnityEngine.Object c)
		{
			// Starting from default(Vector3) means a null or destroyed target yields (0,0,0)
			// rather than throwing, so a track that syncs its start value from a missing object
			// starts from zero.
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			// Unity overloads == for UnityEngine.Object, so a destroyed object also compares equal
			// to null and is skipped here. Every accessor in this class uses the same guard.
			if (c != null)
			{
				// The "as" cast gives null for any target that is not a Transform, and reading the
				// property then throws NullReferenceException, so this key must only be bound to
				// Transform targets.
				result = (c as UnityEngine.Transform).localScale;
			}
			return result;
		}

		/// <summary>
		/// Writes localScale. A null target is ignored without error. Example: v = (2,2,2) doubles
		/// every axis of an object whose scale was (1,1,1).
		/// </summary>
		private static void SetValue_7952355373492489340(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).localScale = v;
			}
		}

		/// <summary>
		/// Starts the particle system. The parameterless Play also starts child particle systems,
		/// because Unity's withChildren defaults to true.
		/// </summary>
		private static void CallFunction_7835994525980598727(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Play();
			}
		}

		/// <summary>
		/// Reads the position in the parent's space rather than in world space. For an object with
		/// no parent, this equals the world position.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_17890732708694817339(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).localPosition;
			}
			return result;
		}

		/// <summary>
		/// Writes localPosition. Any later movement of the parent carries the object along, unlike
		/// the world-space key bound to position.
		/// </summary>
		private static void SetValue_17890732708694817339(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).localPosition = v;
			}
		}

		/// <summary>
		/// Reads world rotation as Euler angles in degrees. Unity returns them normalised to the
		/// range 0 to 360, so an angle set as -90 on Y reads back as 270, and a tween that starts
		/// from the read value uses 270.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_14147186446704196843(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).eulerAngles;
			}
			return result;
		}

		/// <summary>
		/// Writes world rotation from Euler angles in degrees. Tweening the three numbers directly
		/// can take the long way round: going from 350 to 10 on one axis passes through 180, not 0.
		/// </summary>
		private static void SetValue_14147186446704196843(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).eulerAngles = v;
			}
		}

		/// <summary>
		/// Reads rotation relative to the parent as Euler angles, with the same 0 to 360
		/// normalisation as the world-space getter above.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_3183042420318596258(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).localEulerAngles;
			}
			return result;
		}

		/// <summary>
		/// Writes rotation relative to the parent in degrees. A parent's own rotation is added on
		/// top when the object is drawn.
		/// </summary>
		private static void SetValue_3183042420318596258(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).localEulerAngles = v;
			}
		}

		/// <summary>
		/// Reads world-space position, which Unity derives from the whole parent chain.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_3971334896386457419(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).position;
			}
			return result;
		}

		/// <summary>
		/// Writes world-space position. Unity converts it back into a local position against the
		/// current parent, so under a rotated or scaled parent the local values change in ways that
		/// are not a simple copy of v.
		/// </summary>
		private static void SetValue_3971334896386457419(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).position = v;
			}
		}

		/// <summary>
		/// Activates or deactivates the whole GameObject, including its children. The cast is to
		/// GameObject, so the target must be the object itself and not one of its components.
		/// </summary>
		private static void CallFunction_2660175540469451554(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as UnityEngine.GameObject).SetActive(v1);
			}
		}

		/// <summary>
		/// Reads the start size that particles receive when they are emitted. Returns 0 for a null
		/// target.
		/// </summary>
		private static float GetValue_8219348532649814936(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.ParticleSystem).startSize;
			}
			return result;
		}

		/// <summary>
		/// Writes start size. It applies only to particles emitted afterwards; particles already
		/// alive keep the size they were born with.
		/// </summary>
		private static void SetValue_8219348532649814936(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).startSize = v;
			}
		}

		/// <summary>
		/// Reads the start rotation of new particles. Unity stores this value in radians, so half a
		/// turn reads as about 3.14159.
		/// </summary>
		private static float GetValue_4088897431651749525(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.ParticleSystem).startRotation;
			}
			return result;
		}

		/// <summary>
		/// Writes start rotation in radians. A value meant as 90 degrees must be given as about
		/// 1.5708. Only new particles are affected.
		/// </summary>
		private static void SetValue_4088897431651749525(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).startRotation = v;
			}
		}

		/// <summary>
		/// Reads the shared material asset without creating a per-renderer copy. The result can be
		/// null when no material is assigned.
		/// </summary>
		private static UnityEngine.Material GetValue_10667836944861224910(UnityEngine.Object c)
		{
			UnityEngine.Material result = null;
			if (c != null)
			{
				result = (c as UnityEngine.Renderer).sharedMaterial;
			}
			return result;
		}

		/// <summary>
		/// Assigns the shared asset. Edits made later to that material show on every renderer that
		/// uses it, unlike the per-renderer material key.
		/// </summary>
		private static void SetValue_10667836944861224910(UnityEngine.Object c, UnityEngine.Material v)
		{
			if (c != null)
			{
				(c as UnityEngine.Renderer).sharedMaterial = v;
			}
		}

		private static void CallFunction_9992531200843247606(UnityEngine.Object c, bool v1)
		{
		}

		/// <summary>
		/// Runs MoveToTargetSEQ on a ShifterBlockController. Only that controller type, or a
		/// subclass of it, passes the cast.
		/// </summary>
		private static void CallFunction_15166002318763763605(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.ShifterBlockController).MoveToTargetSEQ();
			}
		}

		/// <summary>
		/// Reads the UI Graphic tint. For a null target it returns default(Color), which is
		/// transparent black (0,0,0,0), so a fade that syncs from a missing target starts
		/// invisible.
		/// </summary>
		private static UnityEngine.Color GetValue_17733227803270186318(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as UnityEngine.UI.Graphic).color;
			}
			return result;
		}

		/// <summary>
		/// Writes the tint. The colour multiplies the texture, so (1,1,1,0.5) keeps the sprite's
		/// own colours at half opacity. Any Graphic subclass, such as Image or Text, passes the
		/// cast.
		/// </summary>
		private static void SetValue_17733227803270186318(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Graphic).color = v;
			}
		}

		/// <summary>
		/// Passes both flags straight to RavenSequence.Play. The target must be a RavenSequence,
		/// which lets one timeline start another.
		/// </summary>
		private static void CallFunction_8629492074281725391(UnityEngine.Object c, bool v1, bool v2)
		{
			if (c != null)
			{
				(c as RavenSequence).Play(v1, v2);
			}
		}

		/// <summary>
		/// The overload of RavenSequence.Play that takes a string and a flag. Each argument is
		/// forwarded in order.
		/// </summary>
		private static void CallFunction_17897078767065309686(UnityEngine.Object c, string v1, bool v2)
		{
			if (c != null)
			{
				(c as RavenSequence).Play(v1, v2);
			}
		}

		/// <summary>
		/// Runs OnHandDown on a TutorialHandController target, so a keyframe can signal that point
		/// in the hand animation.
		/// </summary>
		private static void CallFunction_13971388311876519915(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.TutorialHandController).OnHandDown();
			}
		}

		/// <summary>
		/// Stops the particle system together with its children. With the parameterless overload,
		/// particles already emitted live out their lifetime and are not removed.
		/// </summary>
		private static void CallFunction_11791922794743184528(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Stop();
			}
		}

		/// <summary>
		/// Reading material returns a material owned by this renderer. Unity makes that copy on
		/// first access, so even this getter detaches the renderer from its shared asset.
		/// </summary>
		private static UnityEngine.Material GetValue_2304899483573520025(UnityEngine.Object c)
		{
			UnityEngine.Material result = null;
			if (c != null)
			{
				result = (c as UnityEngine.Renderer).material;
			}
			return result;
		}

		/// <summary>
		/// Assigns this renderer's own material. Other renderers that share the previous asset are
		/// not affected.
		/// </summary>
		private static void SetValue_2304899483573520025(UnityEngine.Object c, UnityEngine.Material v)
		{
			if (c != null)
			{
				(c as UnityEngine.Renderer).material = v;
			}
		}

		private static void CallFunction_12514272272754695360(UnityEngine.Object c)
		{
		}

		private static void CallFunction_5141068077244211876(UnityEngine.Object c, object v1)
		{
			if (c != null)
			{
				c.Equals(v1);
			}
		}

		/// <summary>
		/// Reads sizeDelta, which is the rect's size minus the area its anchors span. With all
		/// anchors at one point it is the width and height. With stretched anchors (0,0) to (1,1)
		/// under a 400 by 300 parent, (-20,-20) means a 380 by 280 rect.
		/// </summary>
		private static UnityEngine.Vector2 GetValue_10625774802725675592(UnityEngine.Object c)
		{
			UnityEngine.Vector2 result = default(UnityEngine.Vector2);
			if (c != null)
			{
				result = (c as UnityEngine.RectTransform).sizeDelta;
			}
			return result;
		}

		/// <summary>
		/// Writes sizeDelta. Under stretched anchors the rect grows or shrinks relative to the
		/// parent, not to a fixed size.
		/// </summary>
		private static void SetValue_10625774802725675592(UnityEngine.Object c, UnityEngine.Vector2 v)
		{
			if (c != null)
			{
				(c as UnityEngine.RectTransform).sizeDelta = v;
			}
		}

		/// <summary>
		/// Runs SetFull on a StarCellController.
		/// </summary>
		private static void CallFunction_7671249196427122430(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Stars.StarCellController).SetFull();
			}
		}

		/// <summary>
		/// Runs SetEmpty on a StarCellController. Together with the SetFull key, it lets a timeline
		/// switch a cell either way.
		/// </summary>
		private static void CallFunction_3335483032826397537(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Stars.StarCellController).SetEmpty();
			}
		}

		/// <summary>
		/// Runs OnEnterTransitionEnd on a StateSequencerUiBehaviour, typically from a trigger
		/// placed at the end of an enter sequence.
		/// </summary>
		private static void CallFunction_8234174496285460993(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.StateSequencerUiBehaviour).OnEnterTransitionEnd();
			}
		}

		/// <summary>
		/// Runs OnExitTransitionEnd on the same behaviour type, the counterpart of the enter key
		/// above.
		/// </summary>
		private static void CallFunction_8818403389644477683(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.StateSequencerUiBehaviour).OnExitTransitionEnd();
			}
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so a null target returns false before the cast runs, and
		/// a missing component reads as disabled.
		/// </summary>
		private static bool GetValue_8220030709309699819(UnityEngine.Object c)
		{
			return c != null && (c as UnityEngine.Behaviour).enabled;
		}

		/// <summary>
		/// Toggles the component. Only types derived from Behaviour have this flag, so a Renderer
		/// or Collider target fails the cast even though those types have an enabled property of
		/// their own.
		/// </summary>
		private static void SetValue_8220030709309699819(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as UnityEngine.Behaviour).enabled = v;
			}
		}

		/// <summary>
		/// Reads how much of a filled Image is shown, from 0 to 1. It changes what is drawn only
		/// when the image type is Filled.
		/// </summary>
		private static float GetValue_8500393072989325128(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.UI.Image).fillAmount;
			}
			return result;
		}

		/// <summary>
		/// Writes the fill amount. Unity clamps it to 0..1, so a tween that overshoots to 1.2
		/// simply shows a full image.
		/// </summary>
		private static void SetValue_8500393072989325128(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Image).fillAmount = v;
			}
		}

		private static void CallFunction_2012655115902049287(UnityEngine.Object c)
		{
		}

		private static void CallFunction_1618572609415258105(UnityEngine.Object c)
		{
		}

		private static void CallFunction_15928125501611797074(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Forwards v1 to SetMeshRendererEnabled on a BlockRenderer.
		/// </summary>
		private static void CallFunction_1016943501186880145(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.BlockRenderer).SetMeshRendererEnabled(v1);
			}
		}

		/// <summary>
		/// Reads the pivot in normalised rect coordinates, where (0,0) is the bottom-left corner
		/// and (1,1) the top-right.
		/// </summary>
		private static UnityEngine.Vector2 GetValue_14161612843997712646(UnityEngine.Object c)
		{
			UnityEngine.Vector2 result = default(UnityEngine.Vector2);
			if (c != null)
			{
				result = (c as UnityEngine.RectTransform).pivot;
			}
			return result;
		}

		/// <summary>
		/// Changing the pivot keeps anchoredPosition, so the rect moves on screen. For a 100-wide
		/// rect, moving pivot.x from 0.5 to 0 shifts it 50 units to the right.
		/// </summary>
		private static void SetValue_14161612843997712646(UnityEngine.Object c, UnityEngine.Vector2 v)
		{
			if (c != null)
			{
				(c as UnityEngine.RectTransform).pivot = v;
			}
		}

		/// <summary>
		/// Runs SeqEnd on a LifePurchaseDialogStateUiController.
		/// </summary>
		private static void CallFunction_4075756878527299362(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateUiController).SeqEnd();
			}
		}

		/// <summary>
		/// Reads the object's local Y axis expressed in world space, as a unit vector.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_15929824821636002469(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).up;
			}
			return result;
		}

		/// <summary>
		/// Assigning up rotates the object so that its Y axis points along v. The new rotation
		/// depends only on v, so any earlier twist about that axis is lost.
		/// </summary>
		private static void SetValue_15929824821636002469(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).up = v;
			}
		}

		/// <summary>
		/// Reads the offset of the pivot from the anchor reference point, in the parent's units.
		/// </summary>
		private static UnityEngine.Vector2 GetValue_16899892407691550664(UnityEngine.Object c)
		{
			UnityEngine.Vector2 result = default(UnityEngine.Vector2);
			if (c != null)
			{
				result = (c as UnityEngine.RectTransform).anchoredPosition;
			}
			return result;
		}

		/// <summary>
		/// Example: with anchors and pivot both at the centre, (0,100) puts the rect's centre 100
		/// units above the parent's centre.
		/// </summary>
		private static void SetValue_16899892407691550664(UnityEngine.Object c, UnityEngine.Vector2 v)
		{
			if (c != null)
			{
				(c as UnityEngine.RectTransform).anchoredPosition = v;
			}
		}

		private static void CallFunction_17023675366793612215(UnityEngine.Object c)
		{
		}

		private static void CallFunction_5628300470491142035(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.UI.AtlasImage).GetCanvasAtlas();
			}
		}

		/// <summary>
		/// Reads rotation relative to the parent. For a null target it returns default(Quaternion),
		/// whose four components are all zero, not the identity (0,0,0,1).
		/// </summary>
		private static UnityEngine.Quaternion GetValue_5592812961462385035(UnityEngine.Object c)
		{
			UnityEngine.Quaternion result = default(UnityEngine.Quaternion);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).localRotation;
			}
			return result;
		}

		/// <summary>
		/// Writes rotation relative to the parent. Unity expects a unit quaternion here.
		/// </summary>
		private static void SetValue_5592812961462385035(UnityEngine.Object c, UnityEngine.Quaternion v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).localRotation = v;
			}
		}

		private static void CallFunction_17504357195213212164(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Runs ShowHand on a TutMainLevelTree. This key is separate from the ShowHand keys of the
		/// other tutorial classes, because each class needs its own cast.
		/// </summary>
		private static void CallFunction_12386732771739002045(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree).ShowHand();
			}
		}

		private static void CallFunction_12902275598954961809(UnityEngine.Object c, Type v1)
		{
			if (c != null)
			{
				(c as UnityEngine.GameObject).GetComponents(v1);
			}
		}

		/// <summary>
		/// Runs PlayGame on a PreGameSceneStateController.
		/// </summary>
		private static void CallFunction_16525162276473157532(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.PreGameSceneStateController).PlayGame();
			}
		}

		/// <summary>
		/// Reads DragEnabled on a LevelTreeSceneStateUiController, and returns false when the
		/// target is null.
		/// </summary>
		private static bool GetValue_4193399187630348638(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).DragEnabled;
		}

		/// <summary>
		/// Sets DragEnabled. A track can hold it false for a stretch of time and set it back true
		/// afterwards.
		/// </summary>
		private static void SetValue_4193399187630348638(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).DragEnabled = v;
			}
		}

		private static void CallFunction_410168175836504990(UnityEngine.Object c)
		{
		}

		private static void CallFunction_12205218930511402984(UnityEngine.Object c)
		{
		}

		private static void CallFunction_14437989993342758931(UnityEngine.Object c)
		{
		}

		private static void CallFunction_12729923568401885079(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Reads ShowBucketOnExit on an AnimatingSceneStateController. Returns false when the
		/// target is missing.
		/// </summary>
		private static bool GetValue_3229170485394864652(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.AnimatingSceneStateController).ShowBucketOnExit;
		}

		/// <summary>
		/// Writes ShowBucketOnExit on the same controller.
		/// </summary>
		private static void SetValue_3229170485394864652(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.AnimatingSceneStateController).ShowBucketOnExit = v;
			}
		}

		private static void CallFunction_10107923399843783420(UnityEngine.Object c, bool v1)
		{
		}

		/// <summary>
		/// Passes v1 to ShowHand on TutMainGame. This overload takes a flag, unlike the
		/// parameterless ShowHand on other tutorial classes.
		/// </summary>
		private static void CallFunction_1925383123338488662(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).ShowHand(v1);
			}
		}

		private static void CallFunction_290658671417491083(UnityEngine.Object c, bool v1)
		{
		}

		/// <summary>
		/// Passes v1 to ShowDim on TutMainGame.
		/// </summary>
		private static void CallFunction_7664292395229679303(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).ShowDim(v1);
			}
		}

		private static void CallFunction_16376190169633037129(UnityEngine.Object c, bool v1)
		{
		}

		private static bool GetValue_16068505316486661617(UnityEngine.Object c)
		{
			return false;
		}

		private static void SetValue_16068505316486661617(UnityEngine.Object c, bool v)
		{
		}

		private static bool GetValue_730608609148108122(UnityEngine.Object c)
		{
			return false;
		}

		private static void SetValue_730608609148108122(UnityEngine.Object c, bool v)
		{
		}

		/// <summary>
		/// Reads ShowLevelStars on the level-tree UI controller. A null target gives false.
		/// </summary>
		private static bool GetValue_2001662098534125013(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).ShowLevelStars;
		}

		/// <summary>
		/// Writes ShowLevelStars on the same controller.
		/// </summary>
		private static void SetValue_2001662098534125013(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).ShowLevelStars = v;
			}
		}

		/// <summary>
		/// Runs AnimateLevel on TutMainLevelTree1. This is a different key from AnimateLevel on
		/// TutMainLevelTree further down, because the two types need different casts.
		/// </summary>
		private static void CallFunction_12496854262268964062(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree1).AnimateLevel();
			}
		}

		/// <summary>
		/// Reads the sprite tint. SpriteRenderer does not derive from UI Graphic, so it has its own
		/// key and cast, separate from the Graphic colour key.
		/// </summary>
		private static UnityEngine.Color GetValue_13764499996113691867(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as UnityEngine.SpriteRenderer).color;
			}
			return result;
		}

		/// <summary>
		/// Writes the sprite tint. Example: (1,1,1,0) hides the sprite but leaves it enabled.
		/// </summary>
		private static void SetValue_13764499996113691867(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as UnityEngine.SpriteRenderer).color = v;
			}
		}

		private static void CallFunction_18321370199984207911(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Reads UnlockStage on the level-tree UI controller. A null target gives false.
		/// </summary>
		private static bool GetValue_17025633991104686911(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).UnlockStage;
		}

		/// <summary>
		/// Writes UnlockStage on the same controller.
		/// </summary>
		private static void SetValue_17025633991104686911(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).UnlockStage = v;
			}
		}

		/// <summary>
		/// Runs AnimateLevel on TutMainLevelTree.
		/// </summary>
		private static void CallFunction_4288456447717561697(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree).AnimateLevel();
			}
		}

		/// <summary>
		/// Runs UnlockCurrentStage on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_6023186108138160927(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).UnlockCurrentStage();
			}
		}

		private static bool GetValue_10074178364892344879(UnityEngine.Object c)
		{
			return false;
		}

		private static void SetValue_10074178364892344879(UnityEngine.Object c, bool v)
		{
		}

		/// <summary>
		/// Reads the shadow colour. Outline derives from Shadow, so outline components pass this
		/// cast as well.
		/// </summary>
		private static UnityEngine.Color GetValue_15937837349049480078(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as UnityEngine.UI.Shadow).effectColor;
			}
			return result;
		}

		/// <summary>
		/// Writes the shadow or outline colour. The alpha in v controls the opacity of the effect
		/// separately from the graphic it decorates.
		/// </summary>
		private static void SetValue_15937837349049480078(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Shadow).effectColor = v;
			}
		}

		/// <summary>
		/// Plays the particle system. Here v1 is Unity's withChildren flag, so false starts only
		/// this system.
		/// </summary>
		private static void CallFunction_5457831589185769574(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Play(v1);
			}
		}

		/// <summary>
		/// Stops a RavenSequence target. The target must be the sequence component itself.
		/// </summary>
		private static void CallFunction_10806082006928211468(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as RavenSequence).Stop();
			}
		}

		/// <summary>
		/// Runs MorphInBucket on TutMainGame.
		/// </summary>
		private static void CallFunction_10999293558134238467(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).MorphInBucket();
			}
		}

		private static void CallFunction_15278198222925380304(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Reads SetPreviousLevel on the level-tree UI controller. False for a null target.
		/// </summary>
		private static bool GetValue_13847117802797034305(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).SetPreviousLevel;
		}

		/// <summary>
		/// Writes SetPreviousLevel on the same controller.
		/// </summary>
		private static void SetValue_13847117802797034305(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).SetPreviousLevel = v;
			}
		}

		/// <summary>
		/// Reads interactable from any Selectable, which includes Button, Toggle, Slider and
		/// Scrollbar. A null target reads as not interactable.
		/// </summary>
		private static bool GetValue_17282119121271705495(UnityEngine.Object c)
		{
			return c != null && (c as UnityEngine.UI.Selectable).interactable;
		}

		/// <summary>
		/// Writes interactable. False blocks input and applies the control's disabled transition.
		/// An enclosing CanvasGroup with interactable set to false still overrides a true value
		/// here.
		/// </summary>
		private static void SetValue_17282119121271705495(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Selectable).interactable = v;
			}
		}

		/// <summary>
		/// Runs ShowHand on TutMainPregameL7.
		/// </summary>
		private static void CallFunction_14179220496632372864(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL7).ShowHand();
			}
		}

		/// <summary>
		/// Runs WobblePlay on TutMainPregameL7. It sits next to the ShowHand key and targets the
		/// same type.
		/// </summary>
		private static void CallFunction_3997102384630555029(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL7).WobblePlay();
			}
		}

		/// <summary>
		/// Runs OnHideComplete on a VotingUiController, typically at the end of its hide sequence.
		/// </summary>
		private static void CallFunction_4537452250769091807(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.VotingUiController).OnHideComplete();
			}
		}

		/// <summary>
		/// Calls the method named v1 on every MonoBehaviour of the component's GameObject and its
		/// children. This overload requires a receiver, so Unity logs an error when no script has
		/// that method. The target must be a Component, not a GameObject.
		/// </summary>
		private static void CallFunction_8035874937492100509(UnityEngine.Object c, string v1)
		{
			if (c != null)
			{
				(c as UnityEngine.Component).BroadcastMessage(v1);
			}
		}

		/// <summary>
		/// Runs MoveEmojiToCharacterCamera on a VotingUiController.
		/// </summary>
		private static void CallFunction_12004958855305717121(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.VotingUiController).MoveEmojiToCharacterCamera();
			}
		}

		/// <summary>
		/// Runs MoveEmojiBack on the same controller, the counterpart of the key above.
		/// </summary>
		private static void CallFunction_7745239463804530780(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.VotingUiController).MoveEmojiBack();
			}
		}

		/// <summary>
		/// Reads BucketIndex on a BucketUpdateBehaviour. A null target gives 0, which is also a
		/// valid index, so a 0 read does not prove the target exists.
		/// </summary>
		private static int GetValue_7229803967651348068(UnityEngine.Object c)
		{
			int result = 0;
			if (c != null)
			{
				result = (c as Renrebex.Logic.BucketUpdateBehaviour).BucketIndex;
			}
			return result;
		}

		/// <summary>
		/// Writes BucketIndex on the same behaviour.
		/// </summary>
		private static void SetValue_7229803967651348068(UnityEngine.Object c, int v)
		{
			if (c != null)
			{
				(c as Renrebex.Logic.BucketUpdateBehaviour).BucketIndex = v;
			}
		}

		private static void CallFunction_314691622037030644(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Runs OnWorldSequenceCompleted on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_4178673538537577490(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).OnWorldSequenceCompleted();
			}
		}

		/// <summary>
		/// Reads the group alpha, which multiplies into every graphic under the CanvasGroup.
		/// </summary>
		private static float GetValue_10397929002399725824(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.CanvasGroup).alpha;
			}
			return result;
		}

		/// <summary>
		/// Example: group alpha 0.5 over an image whose own alpha is 0.8 draws it at 0.4. At 0 the
		/// elements are invisible but still catch raycasts unless blocksRaycasts is also turned
		/// off.
		/// </summary>
		private static void SetValue_10397929002399725824(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.CanvasGroup).alpha = v;
			}
		}

		/// <summary>
		/// Passes a RavenSequence argument to OnUnlockCompleted on a CharacterUiController. The
		/// trigger supplies the sequence as its typed parameter.
		/// </summary>
		private static void CallFunction_10566990837940082093(UnityEngine.Object c, RavenSequence v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.LevelTree.CharacterUiController).OnUnlockCompleted(v1);
			}
		}

		/// <summary>
		/// Runs OnHideEnd on a ShineController.
		/// </summary>
		private static void CallFunction_6238891556843887023(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Effects.ShineController).OnHideEnd();
			}
		}

		/// <summary>
		/// Pauses the particle system. v1 is withChildren, so false leaves child systems running.
		/// </summary>
		private static void CallFunction_8364019432143712490(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Pause(v1);
			}
		}

		/// <summary>
		/// Runs UndertileShine on TutMainGems.
		/// </summary>
		private static void CallFunction_10928347880737877599(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGems).UndertileShine();
			}
		}

		/// <summary>
		/// Reads the object's local Z axis in world space, as a unit vector.
		/// </summary>
		private static UnityEngine.Vector3 GetValue_9789411972336535312(UnityEngine.Object c)
		{
			UnityEngine.Vector3 result = default(UnityEngine.Vector3);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).forward;
			}
			return result;
		}

		/// <summary>
		/// Assigning forward turns the object to look along v and uses world up to set the roll, so
		/// any earlier roll is replaced.
		/// </summary>
		private static void SetValue_9789411972336535312(UnityEngine.Object c, UnityEngine.Vector3 v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).forward = v;
			}
		}

		/// <summary>
		/// Plays the default clip of the legacy Animation component. This is not the Animator,
		/// which has its own Play key below.
		/// </summary>
		private static void CallFunction_3270195163536856449(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.Animation).Play();
			}
		}

		/// <summary>
		/// Runs OnFlyOutLandedSEQ. The cast is to AbstractBlockController, so any block controller
		/// derived from it can be the target.
		/// </summary>
		private static void CallFunction_12746997988936791675(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.AbstractBlockController).OnFlyOutLandedSEQ();
			}
		}

		/// <summary>
		/// Runs ShowHand on TutMainPregameL34.
		/// </summary>
		private static void CallFunction_16197086654091033344(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL34).ShowHand();
			}
		}

		/// <summary>
		/// Runs WobblePlay on TutMainPregameL34.
		/// </summary>
		private static void CallFunction_3967905496978797361(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL34).WobblePlay();
			}
		}

		/// <summary>
		/// Runs PlayGameWonSting on a PrePostSceneStateUiController.
		/// </summary>
		private static void CallFunction_12248010701791289325(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.PrePostSceneStateUiController).PlayGameWonSting();
			}
		}

		/// <summary>
		/// Reads SetScoreText on a PrePostSceneStateUiController as an int. A null target gives 0.
		/// </summary>
		private static int GetValue_843629995813398299(UnityEngine.Object c)
		{
			int result = 0;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Scene.PrePostSceneStateUiController).SetScoreText;
			}
			return result;
		}

		/// <summary>
		/// Writes SetScoreText. When the value is tweened, each frame passes the current int
		/// through this setter.
		/// </summary>
		private static void SetValue_843629995813398299(UnityEngine.Object c, int v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.PrePostSceneStateUiController).SetScoreText = v;
			}
		}

		/// <summary>
		/// Runs Hide on a VotingUiController. The OnHideComplete key is a separate trigger on the
		/// same type.
		/// </summary>
		private static void CallFunction_2945381165300447514(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.VotingUiController).Hide();
			}
		}

		/// <summary>
		/// Runs SetImage on an EmojiUiController.
		/// </summary>
		private static void CallFunction_7275025942043284629(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.LevelTree.EmojiUiController).SetImage();
			}
		}

		/// <summary>
		/// Calls the method named v1 with argument v2 on the MonoBehaviours of the component's own
		/// GameObject only, not its children. Unity logs an error when no receiver exists.
		/// </summary>
		private static void CallFunction_3860697367058392676(UnityEngine.Object c, string v1, object v2)
		{
			if (c != null)
			{
				(c as UnityEngine.Component).SendMessage(v1, v2);
			}
		}

		/// <summary>
		/// Runs SwitchToOverlay on a SwitchBoosterEffectLayer.
		/// </summary>
		private static void CallFunction_13032603946362811248(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Boosters.SwitchBoosterEffectLayer).SwitchToOverlay();
			}
		}

		/// <summary>
		/// Runs SwitchToDialogCamera on the same layer type, the alternative to the overlay key.
		/// </summary>
		private static void CallFunction_4193833603929897589(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Boosters.SwitchBoosterEffectLayer).SwitchToDialogCamera();
			}
		}

		/// <summary>
		/// Passes v1 to TryToPlayStarReachedSfx on a PrePostSceneStateUiController.
		/// </summary>
		private static void CallFunction_7266155385200890984(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.PrePostSceneStateUiController).TryToPlayStarReachedSfx(v1);
			}
		}

		/// <summary>
		/// Reads IsSocialEnabled on the level-tree UI controller, and returns false without a
		/// target.
		/// </summary>
		private static bool GetValue_6466822093305656967(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).IsSocialEnabled;
		}

		/// <summary>
		/// Writes IsSocialEnabled on the same controller.
		/// </summary>
		private static void SetValue_6466822093305656967(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).IsSocialEnabled = v;
			}
		}

		/// <summary>
		/// Runs OnEquippedBooster on a PreGameBoosterController.
		/// </summary>
		private static void CallFunction_17960708009883994886(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Boosters.PreGameBoosterController).OnEquippedBooster();
			}
		}

		/// <summary>
		/// Runs OnUnequippedBooster on the same controller.
		/// </summary>
		private static void CallFunction_1872963785265865809(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Boosters.PreGameBoosterController).OnUnequippedBooster();
			}
		}

		/// <summary>
		/// The int is the state's name hash, as returned by Animator.StringToHash, not a state
		/// index. A hash that matches no state leaves the animator where it is.
		/// </summary>
		private static void CallFunction_17046199544770358119(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as UnityEngine.Animator).Play(v1);
			}
		}

		/// <summary>
		/// Reads the GameObject's layer index. The target must be the GameObject itself.
		/// </summary>
		private static int GetValue_1395447248837355928(UnityEngine.Object c)
		{
			int result = 0;
			if (c != null)
			{
				result = (c as UnityEngine.GameObject).layer;
			}
			return result;
		}

		/// <summary>
		/// Unity layers are numbered 0 to 31, and the value is an index, not a LayerMask bit, so
		/// layer 8 is written as 8, not 256. Children keep their own layer.
		/// </summary>
		private static void SetValue_1395447248837355928(UnityEngine.Object c, int v)
		{
			if (c != null)
			{
				(c as UnityEngine.GameObject).layer = v;
			}
		}

		/// <summary>
		/// Stops every clip playing on a legacy Animation component.
		/// </summary>
		private static void CallFunction_9270273853835696530(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.Animation).Stop();
			}
		}

		/// <summary>
		/// Rewinds all clips of the legacy Animation component to time 0 without stopping playback.
		/// </summary>
		private static void CallFunction_12674919575520743070(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.Animation).Rewind();
			}
		}

		/// <summary>
		/// Applies the current state of the playing clips once, at their present time, without
		/// advancing time.
		/// </summary>
		private static void CallFunction_13137261006010036916(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.Animation).Sample();
			}
		}

		/// <summary>
		/// Reads the start colour of new particles. A null target gives transparent black.
		/// </summary>
		private static UnityEngine.Color GetValue_491543461481337618(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as UnityEngine.ParticleSystem).startColor;
			}
			return result;
		}

		/// <summary>
		/// Writes start colour. Only particles emitted afterwards take it on.
		/// </summary>
		private static void SetValue_491543461481337618(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).startColor = v;
			}
		}

		/// <summary>
		/// Reads the delay in seconds between Play and the first emission.
		/// </summary>
		private static float GetValue_11608174774742822891(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.ParticleSystem).startDelay;
			}
			return result;
		}

		/// <summary>
		/// Writes the start delay. It takes effect at the next Play, not on a system that is
		/// already emitting.
		/// </summary>
		private static void SetValue_11608174774742822891(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).startDelay = v;
			}
		}

		/// <summary>
		/// Reads vertex1 from a Gradient component. A null target gives transparent black.
		/// </summary>
		private static UnityEngine.Color GetValue_15959076591023847101(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as Renrebex.UI.Gradient).vertex1;
			}
			return result;
		}

		/// <summary>
		/// Writes vertex1 on the Gradient. The other end has its own key below.
		/// </summary>
		private static void SetValue_15959076591023847101(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as Renrebex.UI.Gradient).vertex1 = v;
			}
		}

		/// <summary>
		/// Reads vertex2 from the same Gradient type.
		/// </summary>
		private static UnityEngine.Color GetValue_6830663084047848755(UnityEngine.Object c)
		{
			UnityEngine.Color result = default(UnityEngine.Color);
			if (c != null)
			{
				result = (c as Renrebex.UI.Gradient).vertex2;
			}
			return result;
		}

		/// <summary>
		/// Writes vertex2. Animating both keys together moves both colour stops of the gradient.
		/// </summary>
		private static void SetValue_6830663084047848755(UnityEngine.Object c, UnityEngine.Color v)
		{
			if (c != null)
			{
				(c as Renrebex.UI.Gradient).vertex2 = v;
			}
		}

		/// <summary>
		/// Runs BurstSEQ on a ColorBlockController.
		/// </summary>
		private static void CallFunction_8839323352337976011(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.ColorBlockController).BurstSEQ();
			}
		}

		/// <summary>
		/// Runs CloseDialogFromSequence on a BoosterPurchaseSceneStateController.
		/// </summary>
		private static void CallFunction_9781558195495440185(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.BoosterPurchaseSceneStateController).CloseDialogFromSequence();
			}
		}

		/// <summary>
		/// Runs OnBoosterHit on a BoosterController.
		/// </summary>
		private static void CallFunction_6780131369628111041(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Boosters.BoosterController).OnBoosterHit();
			}
		}

		/// <summary>
		/// Runs BombEffectDisappearSEQ. Any AbstractBlockController subclass passes the cast.
		/// </summary>
		private static void CallFunction_3621560689351294726(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.AbstractBlockController).BombEffectDisappearSEQ();
			}
		}

		/// <summary>
		/// Fast-forwards the system by v1 seconds. With this overload Unity includes children,
		/// restarts first and leaves the system paused, so v1 = 1.5 shows the state 1.5 seconds
		/// after a fresh start.
		/// </summary>
		private static void CallFunction_14100661420983173833(UnityEngine.Object c, float v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Simulate(v1);
			}
		}

		/// <summary>
		/// Reads the material the UI graphic renders with. Graphic falls back to its default
		/// material when none is assigned, so unlike Renderer.material this read creates no copy.
		/// </summary>
		private static UnityEngine.Material GetValue_10443840758559169937(UnityEngine.Object c)
		{
			UnityEngine.Material result = null;
			if (c != null)
			{
				result = (c as UnityEngine.UI.Graphic).material;
			}
			return result;
		}

		/// <summary>
		/// Assigns the graphic's material. Assigning null makes the graphic fall back to its
		/// default material.
		/// </summary>
		private static void SetValue_10443840758559169937(UnityEngine.Object c, UnityEngine.Material v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Graphic).material = v;
			}
		}

		/// <summary>
		/// Passes the int argument to OnCellRefilled on a LifePurchaseDialogStateUiController.
		/// </summary>
		private static void CallFunction_12662014306893647587(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateUiController).OnCellRefilled(v1);
			}
		}

		/// <summary>
		/// Reads SetLivesText on the same dialog controller. A null target gives 0.
		/// </summary>
		private static int GetValue_611168405178133650(UnityEngine.Object c)
		{
			int result = 0;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateUiController).SetLivesText;
			}
			return result;
		}

		/// <summary>
		/// Writes SetLivesText. When tweened, each frame passes the current int through this
		/// setter.
		/// </summary>
		private static void SetValue_611168405178133650(UnityEngine.Object c, int v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateUiController).SetLivesText = v;
			}
		}

		/// <summary>
		/// This is the only double-typed value in the table, so an animation property bound to this
		/// key must use double, not float, or the cast in ConfigureRavenAnimationProperty throws.
		/// </summary>
		private static double GetValue_13313252873267554168(UnityEngine.Object c)
		{
			double result = 0.0;
			if (c != null)
			{
				result = (c as RavenSequence).TimeScale;
			}
			return result;
		}

		/// <summary>
		/// Writes TimeScale on a RavenSequence target, so one sequence can change the playback rate
		/// of another.
		/// </summary>
		private static void SetValue_13313252873267554168(UnityEngine.Object c, double v)
		{
			if (c != null)
			{
				(c as RavenSequence).TimeScale = v;
			}
		}

		/// <summary>
		/// Stops the system. v1 is withChildren. Particles already emitted live out their lifetime.
		/// </summary>
		private static void CallFunction_14106772256464843051(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Stop(v1);
			}
		}

		/// <summary>
		/// Removes all live particles at once. v1 also clears child systems when true.
		/// </summary>
		private static void CallFunction_6290033300690087056(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Clear(v1);
			}
		}

		/// <summary>
		/// Runs SeqUpdateMoves on a TopPanelController.
		/// </summary>
		private static void CallFunction_14059433680539457108(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.TopPanelController).SeqUpdateMoves();
			}
		}

		/// <summary>
		/// Runs CloseDialogAnimated on a LifePurchaseDialogStateController.
		/// </summary>
		private static void CallFunction_7790604795484203297(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateController).CloseDialogAnimated();
			}
		}

		/// <summary>
		/// Passes v1 to OnLivesUpdated on an EnergyTextController.
		/// </summary>
		private static void CallFunction_15453107876477070491(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Energy.EnergyTextController).OnLivesUpdated(v1);
			}
		}

		/// <summary>
		/// Passes v1 to PlayWorldCompleted on a CharacterUiController.
		/// </summary>
		private static void CallFunction_5892350586843056006(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.LevelTree.CharacterUiController).PlayWorldCompleted(v1);
			}
		}

		/// <summary>
		/// Runs OnSequenceEndInvoke on a BeautifulSceneStateUiController.
		/// </summary>
		private static void CallFunction_5166500710321674144(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.BeautifulSceneStateUiController).OnSequenceEndInvoke();
			}
		}

		/// <summary>
		/// Runs OnSequenceEndInvoke on a MoveRewardSceneStateUiController. It has the same method
		/// name as the key above but needs its own key for the different cast.
		/// </summary>
		private static void CallFunction_2035140862754280064(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.MoveRewardSceneStateUiController).OnSequenceEndInvoke();
			}
		}

		/// <summary>
		/// Passes v1 to PlayLevelUnlocked on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_1707352278445914985(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).PlayLevelUnlocked(v1);
			}
		}

		/// <summary>
		/// Runs ShowHand on TutMainPregameBooster3.
		/// </summary>
		private static void CallFunction_13182199174146677973(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameBooster3).ShowHand();
			}
		}

		/// <summary>
		/// Runs WobblePlay on TutMainPregameBooster3.
		/// </summary>
		private static void CallFunction_16788771074642140811(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameBooster3).WobblePlay();
			}
		}

		/// <summary>
		/// Runs UpdateUIGoalSEQ on a BoxController.
		/// </summary>
		private static void CallFunction_17860216091179522019(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.BoxController).UpdateUIGoalSEQ();
			}
		}

		/// <summary>
		/// Reads the gap between children. The cast to the shared base type covers both horizontal
		/// and vertical layout groups.
		/// </summary>
		private static float GetValue_18228988301165062766(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as UnityEngine.UI.HorizontalOrVerticalLayoutGroup).spacing;
			}
			return result;
		}

		/// <summary>
		/// Writes the gap in the parent's units along the layout axis. Negative values make
		/// neighbouring children overlap.
		/// </summary>
		private static void SetValue_18228988301165062766(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.HorizontalOrVerticalLayoutGroup).spacing = v;
			}
		}

		/// <summary>
		/// Reads the GameObject's static flag, or false without a target.
		/// </summary>
		private static bool GetValue_2344844915486188139(UnityEngine.Object c)
		{
			return c != null && (c as UnityEngine.GameObject).isStatic;
		}

		private static void SetValue_2344844915486188139(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as UnityEngine.GameObject).isStatic = v;
			}
		}

		/// <summary>
		/// Runs SeqTryToOpenSubscribeDialog on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_9651427372599131098(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).SeqTryToOpenSubscribeDialog();
			}
		}

		/// <summary>
		/// Reads ShouldUpdateNumberOfLivesInRuntime on an EnergyTextController. Null gives false.
		/// </summary>
		private static bool GetValue_14185328889402840715(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.UI.Controller.Energy.EnergyTextController).ShouldUpdateNumberOfLivesInRuntime;
		}

		/// <summary>
		/// Writes the same flag on the EnergyTextController.
		/// </summary>
		private static void SetValue_14185328889402840715(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Energy.EnergyTextController).ShouldUpdateNumberOfLivesInRuntime = v;
			}
		}

		/// <summary>
		/// Runs CloseDialogAnimatedFromRestart, a separate entry from CloseDialogAnimated on the
		/// same LifePurchaseDialogStateController type.
		/// </summary>
		private static void CallFunction_8907843827438828201(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.LifePurchaseDialogStateController).CloseDialogAnimatedFromRestart();
			}
		}

		/// <summary>
		/// Reads the animation-sample float on a SaveMeSceneStateUiController. A null target gives
		/// 0.
		/// </summary>
		private static float GetValue_16232246645695518602(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Scene.SaveMeSceneStateUiController).AngelaAnimationSample;
			}
			return result;
		}

		/// <summary>
		/// Writes the animation-sample float on the same controller, so a track can move it frame
		/// by frame.
		/// </summary>
		private static void SetValue_16232246645695518602(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.SaveMeSceneStateUiController).AngelaAnimationSample = v;
			}
		}

		/// <summary>
		/// Calls the animation-preparation method on a SaveMeSceneStateUiController.
		/// </summary>
		private static void CallFunction_13599644339408743124(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.SaveMeSceneStateUiController).PrepareAngelaAnimation();
			}
		}

		/// <summary>
		/// Calls the animation-preparation method of the same name on an
		/// ExitAppDialogStateUiController. Each controller type has its own key.
		/// </summary>
		private static void CallFunction_1892231809741104650(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.ExitAppDialogStateUiController).PrepareAngelaAnimation();
			}
		}

		/// <summary>
		/// Reads the animation-sample float on an ExitAppDialogStateUiController.
		/// </summary>
		private static float GetValue_7613135824527226867(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Dialogs.ExitAppDialogStateUiController).AngelaAnimationSample;
			}
			return result;
		}

		/// <summary>
		/// Writes the animation-sample float on the exit dialog controller.
		/// </summary>
		private static void SetValue_7613135824527226867(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.ExitAppDialogStateUiController).AngelaAnimationSample = v;
			}
		}

		/// <summary>
		/// Reads Value from a ProgressBarController. A null target gives 0.
		/// </summary>
		private static float GetValue_4511081647608046966(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.UI.ProgressBarController).Value;
			}
			return result;
		}

		/// <summary>
		/// Writes Value on the progress bar. Tweening it drives the bar each frame.
		/// </summary>
		private static void SetValue_4511081647608046966(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.UI.ProgressBarController).Value = v;
			}
		}

		/// <summary>
		/// Reads SeqUpdateProgress on a CSProgressBarController. This is a separate key from the
		/// ProgressBarController Value key above.
		/// </summary>
		private static float GetValue_2853312393629840404(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.UI.CSProgressBarController).SeqUpdateProgress;
			}
			return result;
		}

		/// <summary>
		/// Writes SeqUpdateProgress on the CSProgressBarController.
		/// </summary>
		private static void SetValue_2853312393629840404(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.UI.CSProgressBarController).SeqUpdateProgress = v;
			}
		}

		/// <summary>
		/// Reads DragToggleEnabled on the level-tree UI controller. This is a separate flag from
		/// DragEnabled.
		/// </summary>
		private static bool GetValue_15924025882778093969(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).DragToggleEnabled;
		}

		/// <summary>
		/// Writes DragToggleEnabled on the same controller.
		/// </summary>
		private static void SetValue_15924025882778093969(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).DragToggleEnabled = v;
			}
		}

		/// <summary>
		/// Removes all live particles from this system and its children, since the parameterless
		/// overload defaults withChildren to true.
		/// </summary>
		private static void CallFunction_14989081494882069974(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Clear();
			}
		}

		/// <summary>
		/// Runs EnableButtonAnimators on an AgeGateStateUiController.
		/// </summary>
		private static void CallFunction_580306986595299362(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.AgeGateStateUiController).EnableButtonAnimators();
			}
		}

		private static void CallFunction_11700665948306519862(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as UnityEngine.EventSystems.UIBehaviour).IsActive();
			}
		}

		/// <summary>
		/// Reads the offset of the shadow copy. Example: (2,-2) draws it 2 units right and 2 units
		/// down.
		/// </summary>
		private static UnityEngine.Vector2 GetValue_6561686341776314898(UnityEngine.Object c)
		{
			UnityEngine.Vector2 result = default(UnityEngine.Vector2);
			if (c != null)
			{
				result = (c as UnityEngine.UI.Shadow).effectDistance;
			}
			return result;
		}

		/// <summary>
		/// Writes the shadow offset. It also serves Outline components, which derive from Shadow.
		/// </summary>
		private static void SetValue_6561686341776314898(UnityEngine.Object c, UnityEngine.Vector2 v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Shadow).effectDistance = v;
			}
		}

		/// <summary>
		/// Reads SampleAnimation on a SequenceAnimationSampler. Returns 0 without a target.
		/// </summary>
		private static float GetValue_3544640411369004141(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Dialogs.SequenceAnimationSampler).SampleAnimation;
			}
			return result;
		}

		/// <summary>
		/// Writes SampleAnimation on the sampler.
		/// </summary>
		private static void SetValue_3544640411369004141(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.SequenceAnimationSampler).SampleAnimation = v;
			}
		}

		/// <summary>
		/// Runs PrepareAnimation on the same SequenceAnimationSampler type.
		/// </summary>
		private static void CallFunction_18144166510503500939(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.SequenceAnimationSampler).PrepareAnimation();
			}
		}

		private static void CallFunction_8894703465301925886(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Runs UpdateLivesCount on a MessagesStateUiController.
		/// </summary>
		private static void CallFunction_1141463074740720335(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.MessagesStateUiController).UpdateLivesCount();
			}
		}

		/// <summary>
		/// Runs UpdateNumberOfLivesTexts on an EnergyTextController.
		/// </summary>
		private static void CallFunction_12689762538020598539(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Energy.EnergyTextController).UpdateNumberOfLivesTexts();
			}
		}

		/// <summary>
		/// Runs UpdateEnergyTimerText on the same controller. This is a separate trigger from the
		/// lives-text update.
		/// </summary>
		private static void CallFunction_4571956182268876401(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.Controller.Energy.EnergyTextController).UpdateEnergyTimerText();
			}
		}

		/// <summary>
		/// Runs ShowStepPopup on TutMainLevelTree1.
		/// </summary>
		private static void CallFunction_8576743186134876442(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree1).ShowStepPopup();
			}
		}

		/// <summary>
		/// Passes the string v1 to ShowPopup on TutMainLevelTree.
		/// </summary>
		private static void CallFunction_1061606621643420546(UnityEngine.Object c, string v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree).ShowPopup(v1);
			}
		}

		/// <summary>
		/// Reads the font size of a UI Text in whole points. A null target gives 0.
		/// </summary>
		private static int GetValue_17773293142548421900(UnityEngine.Object c)
		{
			int result = 0;
			if (c != null)
			{
				result = (c as UnityEngine.UI.Text).fontSize;
			}
			return result;
		}

		/// <summary>
		/// Writes the font size. Only whole values exist, so a tween from 20 to 24 can show at most
		/// five distinct sizes.
		/// </summary>
		private static void SetValue_17773293142548421900(UnityEngine.Object c, int v)
		{
			if (c != null)
			{
				(c as UnityEngine.UI.Text).fontSize = v;
			}
		}

		/// <summary>
		/// Reads ActiveWorldCompletedCurveTime on the level-tree UI controller.
		/// </summary>
		private static float GetValue_6557349259031768836(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).ActiveWorldCompletedCurveTime;
			}
			return result;
		}

		/// <summary>
		/// Writes ActiveWorldCompletedCurveTime, so a track can drive that curve time frame by
		/// frame.
		/// </summary>
		private static void SetValue_6557349259031768836(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).ActiveWorldCompletedCurveTime = v;
			}
		}

		/// <summary>
		/// Passes both flags in order to ShowPopup on TutMainGame.
		/// </summary>
		private static void CallFunction_16185184326202581950(UnityEngine.Object c, bool v1, bool v2)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).ShowPopup(v1, v2);
			}
		}

		/// <summary>
		/// Runs ShowAttachment. Any AbstractBlockController subclass passes the cast.
		/// </summary>
		private static void CallFunction_10109256059489392596(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.GameLogic.Block.Controllers.AbstractBlockController).ShowAttachment();
			}
		}

		/// <summary>
		/// Runs WobbleGoalsUi on TutMainGame. WobbleGoalsUiOnce further down is a separate key.
		/// </summary>
		private static void CallFunction_16229834814628557458(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).WobbleGoalsUi();
			}
		}

		/// <summary>
		/// Passes v1 to SetActiveTutorialAssets on TutMainGame.
		/// </summary>
		private static void CallFunction_15587216855670047786(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).SetActiveTutorialAssets(v1);
			}
		}

		/// <summary>
		/// Runs WobbleMovesUi on TutMainGame.
		/// </summary>
		private static void CallFunction_15066455295590044769(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).WobbleMovesUi();
			}
		}

		/// <summary>
		/// Runs ShowHand on TutMainPregameL2.
		/// </summary>
		private static void CallFunction_2469521533133497479(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL2).ShowHand();
			}
		}

		/// <summary>
		/// Runs SetLeveledUpToFalse on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_14621572733954023633(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).SetLeveledUpToFalse();
			}
		}

		/// <summary>
		/// Passes v1 to EnableBoardCollider on TutMainGame.
		/// </summary>
		private static void CallFunction_1079127885635036986(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).EnableBoardCollider(v1);
			}
		}

		/// <summary>
		/// Passes v1 to SetVotingAnimation on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_2776281815155036435(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).SetVotingAnimation(v1);
			}
		}

		/// <summary>
		/// Passes v1 to the restore display method of a RestoreStateDialogStateUiController.
		/// </summary>
		private static void CallFunction_13152685113446258008(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Dialogs.RestoreStateDialogStateUiController).ShowRestoreAngela(v1);
			}
		}

		/// <summary>
		/// Reads Blend on a VertexSpring. A null target gives 0.
		/// </summary>
		private static float GetValue_13134276745195926740(UnityEngine.Object c)
		{
			float result = 0f;
			if (c != null)
			{
				result = (c as Renrebex.Graphics.VertexSpring).Blend;
			}
			return result;
		}

		/// <summary>
		/// Writes Blend on the VertexSpring.
		/// </summary>
		private static void SetValue_13134276745195926740(UnityEngine.Object c, float v)
		{
			if (c != null)
			{
				(c as Renrebex.Graphics.VertexSpring).Blend = v;
			}
		}

		/// <summary>
		/// Runs OnLoopEnd on a TutorialLineController.
		/// </summary>
		private static void CallFunction_9722443584539950643(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutorialLineController).OnLoopEnd();
			}
		}

		/// <summary>
		/// Reads IsHidden on a TopPanelController. A null target reads as not hidden.
		/// </summary>
		private static bool GetValue_15310434180852309258(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.UI.TopPanelController).IsHidden;
		}

		/// <summary>
		/// Writes IsHidden on the TopPanelController.
		/// </summary>
		private static void SetValue_15310434180852309258(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.TopPanelController).IsHidden = v;
			}
		}

		private static void CallFunction_18436556457372396735(UnityEngine.Object c)
		{
		}

		/// <summary>
		/// Runs AssignModelToSequence on TutMainLevelTree1Deluxe.
		/// </summary>
		private static void CallFunction_8271552125157315447(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainLevelTree1Deluxe).AssignModelToSequence();
			}
		}

		/// <summary>
		/// Passes v1 to HidePopup on a TutorialPopupController.
		/// </summary>
		private static void CallFunction_3662055055852448422(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.TutorialPopupController).HidePopup(v1);
			}
		}

		/// <summary>
		/// Runs ShowHand on TutMainPregameBoxesL3Deluxe.
		/// </summary>
		private static void CallFunction_5591797567401190707(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameBoxesL3Deluxe).ShowHand();
			}
		}

		/// <summary>
		/// Runs Hint on TutMainBoxesL3Deluxe. HintAllBoxes on the same type has its own key below.
		/// </summary>
		private static void CallFunction_9717069165151656158(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainBoxesL3Deluxe).Hint();
			}
		}

		/// <summary>
		/// Runs ShowPlayerOnCurrentLevel on the level-tree UI controller.
		/// </summary>
		private static void CallFunction_10977174360502443073(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.LevelTreeSceneStateUiController).ShowPlayerOnCurrentLevel();
			}
		}

		/// <summary>
		/// Runs ReparentHowToPlayButton on TutMainMenuDeluxe.
		/// </summary>
		private static void CallFunction_17953955577057115038(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainMenuDeluxe).ReparentHowToPlayButton();
			}
		}

		/// <summary>
		/// Runs SeqSetBombsTarget on TutMainPowerup1Deluxe.
		/// </summary>
		private static void CallFunction_5617102032313514733(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPowerup1Deluxe).SeqSetBombsTarget();
			}
		}

		/// <summary>
		/// Runs SetNextTutorialStep on TutMainPowerup1Deluxe. TutRainbowL6Deluxe has its own key
		/// for a method of the same name.
		/// </summary>
		private static void CallFunction_12643341298402058826(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPowerup1Deluxe).SetNextTutorialStep();
			}
		}

		/// <summary>
		/// Adds a new component of type v1 each time the trigger fires, so firing twice adds two
		/// instances unless the type disallows duplicates. v1 must derive from Component.
		/// </summary>
		private static void CallFunction_3992940913782145574(UnityEngine.Object c, Type v1)
		{
			if (c != null)
			{
				(c as UnityEngine.GameObject).AddComponent(v1);
			}
		}

		/// <summary>
		/// Runs AddBomb on TutMainPowerup1Deluxe.
		/// </summary>
		private static void CallFunction_2831829333634005259(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPowerup1Deluxe).AddBomb();
			}
		}

		/// <summary>
		/// Runs SetOriginalPowerupParent on a BottomPanelController.
		/// </summary>
		private static void CallFunction_13711868546742489725(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.BottomPanelController).SetOriginalPowerupParent();
			}
		}

		/// <summary>
		/// Runs SeqOnBoardTransitionCompleted on TutMainBasicsDeluxe.
		/// </summary>
		private static void CallFunction_14417306741800442541(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainBasicsDeluxe).SeqOnBoardTransitionCompleted();
			}
		}

		/// <summary>
		/// Moves the object by v1 along its own axes, because this overload uses Space.Self.
		/// Example: on an object turned 90 degrees about Y, v1 = (1,0,0) moves it one unit along
		/// world -Z.
		/// </summary>
		private static void CallFunction_10916040251801022109(UnityEngine.Object c, UnityEngine.Vector3 v1)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).Translate(v1);
			}
		}

		/// <summary>
		/// Runs FillUpRainbow on TutRainbowL6Deluxe.
		/// </summary>
		private static void CallFunction_13659031635753934349(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutRainbowL6Deluxe).FillUpRainbow();
			}
		}

		/// <summary>
		/// Runs SetNextTutorialStep on TutRainbowL6Deluxe.
		/// </summary>
		private static void CallFunction_8861898105657571821(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutRainbowL6Deluxe).SetNextTutorialStep();
			}
		}

		/// <summary>
		/// Runs PlaceRainbow on the same tutorial type.
		/// </summary>
		private static void CallFunction_16137895542844539008(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutRainbowL6Deluxe).PlaceRainbow();
			}
		}

		/// <summary>
		/// Reads world rotation. A null target returns an all-zero quaternion, not the identity.
		/// </summary>
		private static UnityEngine.Quaternion GetValue_12718366747023489845(UnityEngine.Object c)
		{
			UnityEngine.Quaternion result = default(UnityEngine.Quaternion);
			if (c != null)
			{
				result = (c as UnityEngine.Transform).rotation;
			}
			return result;
		}

		/// <summary>
		/// Writes world rotation. Unity turns it into a local rotation against the current parent.
		/// </summary>
		private static void SetValue_12718366747023489845(UnityEngine.Object c, UnityEngine.Quaternion v)
		{
			if (c != null)
			{
				(c as UnityEngine.Transform).rotation = v;
			}
		}

		/// <summary>
		/// Passes both flags to ShowPopup on TutMainGoalsStar. This key is separate from the
		/// TutMainGame ShowPopup key.
		/// </summary>
		private static void CallFunction_7734042699323998039(UnityEngine.Object c, bool v1, bool v2)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGoalsStar).ShowPopup(v1, v2);
			}
		}

		/// <summary>
		/// Passes v1 to SetEnabled on a BottomPanelController.
		/// </summary>
		private static void CallFunction_13333778454123331535(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.UI.BottomPanelController).SetEnabled(v1);
			}
		}

		/// <summary>
		/// Emits v1 particles at once, independent of the emission rate, and works even when the
		/// system is not playing.
		/// </summary>
		private static void CallFunction_4862856214682289714(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as UnityEngine.ParticleSystem).Emit(v1);
			}
		}

		/// <summary>
		/// Passes the flag to CutOffOut on a TutorialLineController.
		/// </summary>
		private static void CallFunction_7503644143088785454(UnityEngine.Object c, bool v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutorialLineController).CutOffOut(v1);
			}
		}

		/// <summary>
		/// Passes the int to CutOffIn on the same controller. The argument type differs from
		/// CutOffOut.
		/// </summary>
		private static void CallFunction_11484616202543888540(UnityEngine.Object c, int v1)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutorialLineController).CutOffIn(v1);
			}
		}

		/// <summary>
		/// Runs HintBlocks on TutMainGame.
		/// </summary>
		private static void CallFunction_5649787885636221660(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).HintBlocks();
			}
		}

		/// <summary>
		/// Runs SkipToGame on a PreGameSceneStateController. PlayGame on the same type is a
		/// separate key.
		/// </summary>
		private static void CallFunction_18316464319324266662(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.States.Scene.PreGameSceneStateController).SkipToGame();
			}
		}

		/// <summary>
		/// Runs TriggerBasics on TutMainPregameL1Deluxe.
		/// </summary>
		private static void CallFunction_297997005557661877(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL1Deluxe).TriggerBasics();
			}
		}

		/// <summary>
		/// Runs HintAllBoxes on TutMainBoxesL3Deluxe.
		/// </summary>
		private static void CallFunction_10915146635835708269(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainBoxesL3Deluxe).HintAllBoxes();
			}
		}

		/// <summary>
		/// Reads TouchCatcherTriggersStep on TutMainMenuDeluxe. False without a target.
		/// </summary>
		private static bool GetValue_14105109308700142930(UnityEngine.Object c)
		{
			return c != null && (c as Renrebex.ColorSwitch.Tutorial.TutMainMenuDeluxe).TouchCatcherTriggersStep;
		}

		/// <summary>
		/// Writes TouchCatcherTriggersStep on TutMainMenuDeluxe.
		/// </summary>
		private static void SetValue_14105109308700142930(UnityEngine.Object c, bool v)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainMenuDeluxe).TouchCatcherTriggersStep = v;
			}
		}

		/// <summary>
		/// Runs OnStepEnd on TutRainbowL6Deluxe.
		/// </summary>
		private static void CallFunction_17428744471839488645(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutRainbowL6Deluxe).OnStepEnd();
			}
		}

		/// <summary>
		/// Runs WobbleGoalsUiOnce on TutMainGame.
		/// </summary>
		private static void CallFunction_6537678445218368696(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainGame).WobbleGoalsUiOnce();
			}
		}

		/// <summary>
		/// Runs HideHand on TutMainPregameL7, the counterpart of its ShowHand key.
		/// </summary>
		private static void CallFunction_7200129543525509254(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainPregameL7).HideHand();
			}
		}

		/// <summary>
		/// Runs OpenMenu on TutMainMenuDeluxe.
		/// </summary>
		private static void CallFunction_191140124028180291(UnityEngine.Object c)
		{
			if (c != null)
			{
				(c as Renrebex.ColorSwitch.Tutorial.TutMainMenuDeluxe).OpenMenu();
			}
		}

		/// <summary>
		/// Ignores both names and reports no match for every input: outHash is set to
		/// RavenUtility.s_InvalidHash and the result is false.
		/// </summary>
		public static bool HasInDatabase(string targetObject, string targetProperty, out ulong outHash)
		{
			outHash = RavenUtility.s_InvalidHash;
			return false;
		}

		/// <summary>
		/// Reports no specialization for any packedTypes value. The out type is null and the result
		/// is false.
		/// </summary>
		public static bool HasPropertySpecialization(string packedTypes, out Type outSpecializationType)
		{
			outSpecializationType = null;
			return false;
		}

		/// <summary>
		/// Binds an animation property to its entry: the getter at index 0 becomes the sync
		/// callback that reads the current value, and the setter at index 1 becomes the execute
		/// callback that writes it. Example: a property with T = float whose TargetHash is the
		/// CanvasGroup alpha key gets those two accessors. A missing key throws
		/// KeyNotFoundException; a trigger key, whose array holds one element, throws
		/// IndexOutOfRangeException; a T that differs from the stored delegates throws
		/// InvalidCastException.
		/// </summary>
		public static void ConfigureRavenAnimationProperty<T>(RavenAnimationDataPropertyBase<T> animationProperty)
		{
			// A null property is ignored, so callers may pass unassigned entries without checking
			// them first.
			if (animationProperty == null)
			{
				return;
			}
			// TargetHash is the only thing used to find the entry; the property's target object is
			// neither read nor checked here.
			ulong targetHash = animationProperty.TargetHash;
			// Index 0 holds the getter for every animatable entry. This cast fails when T is, say,
			// float but the key names a Vector3 member.
			animationProperty.SetOnSyncCallback((RavenPropertyGetter<T>)s_FunctionJumpTable[targetHash][0]);
			// Index 1 holds the setter. The getter is wired first, so if this cast throws the
			// property is left with a sync callback but no execute callback.
			animationProperty.SetOnExecuteCallback((RavenPropertySetter<T>)s_FunctionJumpTable[targetHash][1]);
		}

		/// <summary>
		/// Binds a trigger with no arguments to the single parameterless call stored at index 0 of
		/// its entry. Pointing it at a getter/setter key throws InvalidCastException, because index
		/// 0 there is a getter.
		/// </summary>
		public static void ConfigureRavenTriggerProperty(RavenTriggerPropertyBase0 triggerProperty)
		{
			// A null trigger property is skipped, as in every overload below.
			if (triggerProperty == null)
			{
				return;
			}
			// The key decides which member the trigger calls. The target object passes through the
			// delegate unchanged when the trigger fires.
			ulong targetHash = triggerProperty.TargetHash;
			// The stored delegate must be the non-generic RavenFunctionCall; an entry that takes a
			// bool or another argument fails this cast.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// One-argument form. Example: a trigger declared with T0 = bool and the SetActive key
		/// receives the RavenFunctionCall&lt;bool&gt; stored there; declaring T0 = int for that key
		/// throws InvalidCastException.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0>(RavenTriggerPropertyBase1<T0> triggerProperty)
		{
			// Null input returns with nothing configured.
			if (triggerProperty == null)
			{
				return;
			}
			// A key not present in the table makes the indexer below throw KeyNotFoundException.
			ulong targetHash = triggerProperty.TargetHash;
			// The cast checks the exact generic type; there is no conversion, so an int argument
			// type cannot stand in for float.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Two-argument form. The order matters: the string-then-object SendMessage entry matches
		/// T0 = string, T1 = object, but not the reverse.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1>(RavenTriggerPropertyBase2<T0, T1> triggerProperty)
		{
			// A null trigger is skipped.
			if (triggerProperty == null)
			{
				return;
			}
			// Looks up the trigger's key exactly as the shorter forms do.
			ulong targetHash = triggerProperty.TargetHash;
			// Both type arguments must match the stored delegate, for example bool and bool for
			// the RavenSequence Play entry.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Three-argument form, with the same lookup. The stored delegate must have exactly these
		/// three type arguments in this order.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2>(RavenTriggerPropertyBase3<T0, T1, T2> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Missing keys throw KeyNotFoundException.
			ulong targetHash = triggerProperty.TargetHash;
			// A delegate with a different arity or different argument types throws
			// InvalidCastException.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Four-argument form. It follows the same rules as the shorter overloads.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3>(RavenTriggerPropertyBase4<T0, T1, T2, T3> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Four type arguments must match the stored delegate exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Five-argument form, with the same lookup and cast rules.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4>(RavenTriggerPropertyBase5<T0, T1, T2, T3, T4> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Five type arguments must match exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Six-argument form. Index 0 of the entry must hold a call delegate of matching arity.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4, T5>(RavenTriggerPropertyBase6<T0, T1, T2, T3, T4, T5> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Six type arguments must match exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4, T5>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Seven-argument form, with the same lookup and cast rules.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4, T5, T6>(RavenTriggerPropertyBase7<T0, T1, T2, T3, T4, T5, T6> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Seven type arguments must match exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Eight-argument form, with the same lookup and cast rules.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4, T5, T6, T7>(RavenTriggerPropertyBase8<T0, T1, T2, T3, T4, T5, T6, T7> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Eight type arguments must match exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Nine-argument form, with the same lookup and cast rules.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4, T5, T6, T7, T8>(RavenTriggerPropertyBase9<T0, T1, T2, T3, T4, T5, T6, T7, T8> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Nine type arguments must match exactly.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8>)s_FunctionJumpTable[targetHash][0]);
		}

		/// <summary>
		/// Ten-argument form, the widest overload, with the same lookup and cast rules.
		/// </summary>
		public static void ConfigureRavenTriggerProperty<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9>(RavenTriggerPropertyBase10<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> triggerProperty)
		{
			// Null input returns early.
			if (triggerProperty == null)
			{
				return;
			}
			// Reads the key from the trigger.
			ulong targetHash = triggerProperty.TargetHash;
			// Ten type arguments must match the stored delegate exactly, or the cast throws
			// InvalidCastException.
			triggerProperty.SetOnExecuteCallback((RavenFunctionCall<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9>)s_FunctionJumpTable[targetHash][0]);
		}
	}
}
