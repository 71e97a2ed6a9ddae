<?xml version="1.0" encoding="UTF-8"?>
<!-- Short stylesheet for the tests: the cadena original of a few attributes, in the shape of SAT's cadenaoriginal_3_3.xslt. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:cfdi="http://www.sat.gob.mx/cfd/3">
	<xsl:output method="text" encoding="UTF-8"/>
	<xsl:template match="/cfdi:Comprobante">|<xsl:for-each select="@Version|@Fecha|@NoCertificado|@Total|cfdi:Emisor/@Rfc|cfdi:Receptor/@Rfc|cfdi:Conceptos/cfdi:Concepto/@Importe">|<xsl:value-of select="."/></xsl:for-each>||</xsl:template>
</xsl:stylesheet>
