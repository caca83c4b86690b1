#!/bin/sh
# STAND-IN for the printer, a device this machine has not got: starts CUPS (Debian's cups) with a
# cups-pdf queue (printer-driver-cups-pdf), "PDF", as the default printer. Print in the Quote and
# Invoice windows then writes its QUOTATION or INVOICE page as a PDF file, into ~/PDF of the user
# who printed (cups-pdf's Out setting in /etc/cups/cups-pdf.conf). Run it as root, once a boot.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in 1 2 3 4 5 6 7 8 9 10; do
	lpstat -r >/dev/null 2>&1 && break
	sleep 1
done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
lpstat -d
